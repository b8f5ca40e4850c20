// Stand-in for the daily-rewards package's DailyRewards component. Its claim button calls
// ClaimPrize, which raises onClaimPrize with the day being claimed; day 1 is the first.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NiobiumStudios
{
    public class DailyRewards : MonoBehaviour
    {
        public static DailyRewards instance;
        public List<Reward> rewards = new List<Reward>();

        public delegate void OnClaimPrize(int day);
        public OnClaimPrize onClaimPrize;

        void Awake()
        {
            instance = this;
        }

        public Reward GetReward(int day)
        {
            return rewards[day - 1];
        }

        /// <summary>
        /// Claims the day after the last one claimed, at most once a calendar date; after the last
        /// reward of the list the days start again at 1.
        /// </summary>
        public void ClaimPrize()
        {
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            if (PlayerPrefs.GetString("DailyRewardsLastClaim") == today)
            {
                return;
            }
            int day = PlayerPrefs.GetInt("DailyRewardsDay") % rewards.Count + 1;
            PlayerPrefs.SetInt("DailyRewardsDay", day);
            PlayerPrefs.SetString("DailyRewardsLastClaim", today);
            onClaimPrize?.Invoke(day);
        }
    }
}
