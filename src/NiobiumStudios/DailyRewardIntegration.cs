using UnityEngine;
using NiobiumStudios;

namespace NiobiumStudios
{
    /// <summary>
    /// Serializable so each day's reward can be edited in the Inspector.
    /// </summary>
    [System.Serializable]
    public class Reward
    {
       public string unit; //Currency Name
       public int reward; //The amount rewarded for that day.
       public Sprite sprite; //The sprite that will be rendered on the daily reward slot.
    }
}

//This is a extra class that is able to give you more control on these capabilities of the Daily Rewards system:
//Which day a players recieve there rewards and how much.
public class IntegrationDailyRewards: MonoBehaviour
{
    void OnEnable()
    {
        // Subscribing in OnEnable and removing in OnDisable means a disabled object gets no claims
        // and is not subscribed twice when re-enabled.
        DailyRewards.instance.onClaimPrize += OnClaimPrizeDailyRewards; //Subscribes the OnClaimPrizeDailyRewards Method to the onClaimPrize Event.
    }
    void OnDisable()
    {
        DailyRewards.instance.onClaimPrize -= OnClaimPrizeDailyRewards; //Unsubscribes the OnClaimPrizeDailyRewards Method to the onClaimPrize Event.
    }
    //Use this method to give the players there reward upon claim.
    public void OnClaimPrizeDailyRewards(int day)
    {
        Reward reward = DailyRewards.instance.GetReward(day); //Gets the reward corresponding to the day that was claimed.
        
        print(reward.unit);
        print(reward.reward);
        
        //This is where you can use your game's own currency system to give the reward based on the amoount present on the Daily Reward list.
        int currency = PlayerPrefs.GetInt("TotalCoin", 0);
        currency += reward.reward;
        PlayerPrefs.SetInt("TotalCoin", currency);
        //You would repeat that for each type of currency
        PlayerPrefs.Save(); //Makes sure that all rewards are saved.
    }
}
