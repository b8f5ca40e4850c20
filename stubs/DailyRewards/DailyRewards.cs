// Stand-in for the daily-rewards package's DailyRewards component. The package's claim button
// (here the host) calls onClaimPrize with the day being claimed; day 1 is the first.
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
    }
}
