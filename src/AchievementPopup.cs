using UnityEngine;
using TMPro;

/// <summary>
/// Shows the popup of a newly unlocked achievement and marks its reward as waiting to be collected.
/// </summary>
public class AchievementPopup : MonoBehaviour
{
    public TextMeshProUGUI achievementName;
    public Animator anim;

    public void NewAchivement(int achievementNumber)
    {
        // The name is stored by AchievementName under "AName" + number.
        achievementName.text = PlayerPrefs.GetString("AName" + achievementNumber.ToString("0"));
        anim.SetTrigger("NewA");
        AudioManager.instance.Play("Achievement");
        // 1 marks the reward as waiting: AchievementName shows its notifier and AchievementBox pays it.
        PlayerPrefs.SetInt("AchievementMoney" + achievementNumber.ToString("0"), 1);
    }
}
