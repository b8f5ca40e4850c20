/*
 * Awards achievements from counters stored in PlayerPrefs and enlarges or resets button scales on
 * selection. Update schedules CheckAM, which compares the "NPC", "NPT" and "NLT" counters with
 * thresholds and passes matching numbers to NewAchievement, which grants a number only while its
 * stored flag is 0.
 */
using UnityEngine;

public class ColorManager : MonoBehaviour
{
    public Vector3 bigScale;
    public AchievementPopup achPopup;
    private void Update()
    {
        Invoke("CheckAM", 0.5f);
    }
    private void CheckAM()
    {
        if (PlayerPrefs.GetInt("NPC") >= 1)
        {
            NewAchievement(4);
        }
        if (PlayerPrefs.GetInt("NPC") >= 14)
        {
            NewAchievement(24);
        }
        if (PlayerPrefs.GetInt("NPT") >= 14)
        {
            NewAchievement(21);
        }
        if (PlayerPrefs.GetInt("NLT") >= 1)
        {
            NewAchievement(7);
        }
        if (PlayerPrefs.GetInt("NLT") >= 14)
        {
            NewAchievement(29);
        }
    }
    public void NewAchievement(int achievementNumber)
    {
        // A stored 0, which is also what a missing key reads as, means not yet granted; setting it
        // to 1 blocks repeats, so "CompletedA" rises once per number.
        if (PlayerPrefs.GetInt("AchievementIsLocked" + achievementNumber.ToString("0")) == 0)
        {
            PlayerPrefs.SetInt("CompletedA", PlayerPrefs.GetInt("CompletedA") + 1);
            PlayerPrefs.SetInt("AchievementIsLocked" + achievementNumber.ToString("0"), 1);
            achPopup.NewAchivement(achievementNumber);
        }
    }
    public void ButtonSelected(Transform gm)
    {
        gm.localScale = bigScale;
    }
    public void ButtonDeselected(Transform gm)
    {
        gm.localScale = new Vector3(1, 1, 1);
    }
}
