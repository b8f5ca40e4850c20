/*
 * Unlocks achievements and announces them. NewAchievement flips an achievement's
 * AchievementIsLocked key to 1 and counts it once. CheckA scans achievements 1..TotalA and, for
 * each unlocked one not yet announced, plays a sound and shows AchievemetDock's toast.
 */
using UnityEngine;

public class AchievementManager : MonoBehaviour
{
    public AchievemetDock ad;
    public bool its = true;

    // Start is called before the first frame update
    void Start()
    {
        if (its == true)
        {
            NewAchievement(1);
        }
        
    }

    public void NewAchievement(int achievementNumber)
    {
        // AchievementIsLocked 1 means unlocked; CompletedA is counted only on the first unlock.
        if (PlayerPrefs.GetInt("AchievementIsLocked" + achievementNumber.ToString()) == 0)
        {
            PlayerPrefs.SetInt("AchievementIsLocked" + achievementNumber.ToString(), 1);
            PlayerPrefs.SetInt("CompletedA", PlayerPrefs.GetInt("CompletedA") + 1);
            Debug.Log("Done");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame queues another CheckA call 3 seconds later, so after the first delay CheckA
        // runs roughly once per frame.
        Invoke("CheckA", 3f);
    }

    public void CheckA()
    {
        for (int i = 0; i < PlayerPrefs.GetInt("TotalA"); i++)
        {
            
            // ADC marks an achievement as already announced. It is set to 1 before the toast so
            // each unlock is announced only once.
            if(PlayerPrefs.GetInt("ADC" + (i + 1).ToString("0")) == 0)
            {
                
                if(PlayerPrefs.GetInt("AchievementIsLocked" + (i + 1).ToString("0")) == 1)
                {
                    PlayerPrefs.SetInt("ADC"+(i + 1).ToString("0"), 1);
                    // CurrentA passes the name to AchievemetDock.NewAchivement, which reads it
                    // back for display.
                    PlayerPrefs.SetString("CurrentA",PlayerPrefs.GetString("AName" + (i + 1).ToString("0")));
                    AudioManager.instance.Play("Achievement");
                    ad.NewAchivement();
                }
            }
        }
    }    
}
