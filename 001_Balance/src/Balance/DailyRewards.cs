/*
 * Holds a daily login reward table for one month and resolves a day's entry to a network item
 * instance. A day's reward is either fixed or drawn from a probability table, and VIP players at
 * or above a set level get a multiplier. The fsObject attribute attaches DailyRewardsValidator as
 * a FullSerializer processor, which rejects empty tables, day keys below 1 and incomplete fixed or
 * random entries.
 */
using System;
using System.Collections.Generic;
using FullInspector;
using System.Linq;
using FullSerializer;
using UnityEngine;

namespace Balance
{
    [fsObject(Processor = typeof(DailyRewardsValidator))]
    public class DailyRewards : BalanceObject<DailyRewards>
    {
		public DateTimeExtensions.MonthOfYear month;

		public bool fillEmptySpace;

		public Dictionary<int, DayReward> rewardsByDay;

        /// <summary>
        /// Scans every loaded DailyRewards object and returns the first whose month's numeric value
        /// equals the argument, or null if none matches.
        /// </summary>
        public static DailyRewards GetMonthRewards(int month)
        {
            var all = GetAll();
            var index = all.FindIndex(x => (int)x.month == month);

            if (index == -1)
                return null;
            return all[index];
        }
           

        [Serializable]
        public class DayReward
        {
            public bool random;

            [InspectorHideIf("random"),]
            public ItemStack reward;

            [InspectorShowIf("random")]
            public RewardProbability[] randomRewardItems;

			public int multiplyRewardVIPLevel;
			public float multiplyRewardVipCoeff;

            /// <summary>
            /// For a random day, it asks RewardGenerator for one result and uses the first
            /// generated stack in place of the fixed reward. The multiplier applies only when
            /// multiplyRewardVIPLevel is positive and vipStatus has reached it. The product is
            /// truncated, so amount 5 with coeff 1.5 gives 7.
            /// </summary>
            public NetworkProtocol.Inventory.ItemInstance GetReward(System.Random rnd, int vipStatus)
            {
                var rew = reward;

                if (random)
                {
                    var gen = new RewardGenerator(rnd, randomRewardItems, 1,1);
                    var items = gen.GenerateRewards();
                    rew = items[0];
                }

                var res = new NetworkProtocol.Inventory.ItemInstance();
                res.Amount = rew.amount;
                res.ItemRef = rew.item;

				if (multiplyRewardVIPLevel > 0 && multiplyRewardVIPLevel <= vipStatus)
					res.Amount = (int)(res.Amount * multiplyRewardVipCoeff);

                return res;
            }
        }
    }


    public class DailyRewardsValidator : BalanceValidatorProcessor<DailyRewards>
    {
        protected override void OnValidate(DailyRewards instance)
        {
            // A null instance is skipped rather than reported.
            if (instance == null)
            {
                return;
            }
            if(instance.rewardsByDay == null || instance.rewardsByDay.Count == 0)
                ThrowException("Empty daily rewards table for the month: " + instance.month);
            foreach (var rewardByDay in instance.rewardsByDay) {
                // Day keys are one-based, so 0 and negatives are reported.
                if(rewardByDay.Key < 1)
                    ThrowException("Invalid day number for daily rewards, should start from 1, actual: " + rewardByDay.Key);
                if (!rewardByDay.Value.random)
                {
                    // Fixed days need a stack with a nonzero amount. Random days are checked only
                    // for their probability table.
                    if(rewardByDay.Value.reward == null || rewardByDay.Value.reward.amount == 0)
                        ThrowException(string.Format("Fixed reward for day {0} is empty or amount is 0", rewardByDay.Key));
                }
                else
                {
                    var randomRewardItems = rewardByDay.Value.randomRewardItems;
                    if (randomRewardItems == null || randomRewardItems.Length < 1)
                        ThrowException(string.Format("Random reward table for day {0} is empty", rewardByDay.Key));
                    foreach (var itemStack in randomRewardItems)
                    {
                        // Random entries may not be flagged required, and each must name an item.
                        if(itemStack.required)
                            ThrowException(string.Format("Random reward for day {0} could not be required", rewardByDay.Key));
                        if (itemStack.item == null)
                            ThrowException(string.Format("Random reward item for day {0} is not specified", rewardByDay.Key));
                    }
                }
            }
        }
    }
    
    
}
