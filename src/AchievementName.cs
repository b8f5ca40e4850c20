/*
 * Publishes the inspector list of achievement names to PlayerPrefs as AName1..ANameN, and
 * publishes the count as TotalA. It also shows a notifier when any reward is waiting.
 */
using UnityEngine;

public class AchievementName : MonoBehaviour
{
    public GameObject achievemetNotifier;
    public string[] achievementNames;

    private void Awake()
    {
        for (int i = 0; i < achievementNames.Length; i++)
        {
            // A value of 1 under AchievementMoney turns the notifier on. AchievementBox uses 2 for
            // a collected reward.
            if (PlayerPrefs.GetInt("AchievementMoney" + (i + 1).ToString("0")) == 1)
            {
                achievemetNotifier.SetActive(true);
            }
        }
    }

    void Start()
    {
        for (int i = 0; i < achievementNames.Length; i++)
        {
            PlayerPrefs.SetString("AName" + (i + 1).ToString("0"),achievementNames[i]);
        }
        PlayerPrefs.SetInt("TotalA", achievementNames.Length);
    }
}
