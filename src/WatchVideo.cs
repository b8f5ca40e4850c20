/*
 * Each frame, enables the button and shows strings[1] while the rewardedVideo placement is ready.
 * Otherwise it disables the button and shows strings[0], so strings needs at least two entries.
 * Pressing the button asks AdManager to show the ad.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Monetization;
using UnityEngine.UI;

public class WatchVideo : MonoBehaviour
{
    public Button button;
    public string[] strings;
    public TextMeshProUGUI text;
    public void ShowRewardedVideoAD()
    {
        AdManager.instance.ShowRewardedAd();
    }
    void Update()
    {
        if (Monetization.IsReady("rewardedVideo"))// to check if ad is ready to watch
        {
            button.interactable = true;
            text.text = strings[1];
        }
        else
        {
            button.interactable = false;
            text.text = strings[0];
        }
    }
}
