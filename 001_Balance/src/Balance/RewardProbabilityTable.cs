/*
 * Reward table and its load-time validation. The validator, attached through fsObject, checks the
 * amount bounds and every reward entry. GenerateRewards narrows the reward pool with optional
 * selectors, appends any custom rewards, hands the pool and bounds to RewardGenerator, and
 * converts each result to an ItemInstance scaled by farmCoeff.
 */
using UnityEngine;
using FullInspector;
using FullSerializer;
using System;
using System.Collections.Generic;
using NetworkProtocol;
using System.Linq;

namespace Balance
{
    [Serializable]
    public class RewardProbability : ItemProbability
    {
        public bool required;

        /// <summary>
        /// Required rewards hide their probability field.
        /// </summary>
        protected override bool ShowProbability
        {
            get
            {
                return !required;
            }
        }
    }

    public class RewardProbabilityTableValidator : BalanceValidatorProcessor<RewardProbabilityTable>
    {
        protected override void OnValidate(RewardProbabilityTable instance)
        {
            // Equal bounds are accepted; only a minimum above the maximum is reported.
            if(instance.minAmount > instance.maxAmount)
            {
                ThrowException("Reward min amount must be less or equals to max amount");
            }

            // A null or empty reward list passes; otherwise entries are checked in order, each for
            // a stack, an item in it and a positive amount.
            if (instance.rewards == null || instance.rewards.Length == 0)
                return;
            
            foreach (RewardProbability c in instance.rewards)
            {
                if(c.item == null)
                {
                    ThrowException("Reward not set");
                }
                else if (!c.item.item)
                {
                    ThrowException("Reward item not set");
                }
                else if (c.item.amount <= 0)
                {
                    ThrowException("Reward item amount can't be less or equals to zero");
                }
            }
        }
    }

    [Serializable]
    [fsObject(Processor = typeof(RewardProbabilityTableValidator))]
    public class RewardProbabilityTable
    {
        public int minAmount = 0;
        public int maxAmount = 1;
        public int coins = 0;
        /// <summary>
        /// randomStackAmount and the min and max bounds are passed unchanged to RewardGenerator.
        /// </summary>
        public bool randomStackAmount = false;

        public ItemProbabilitySelector[] selectors;
        public RewardProbability[] rewards;


        public List<NetworkProtocol.Inventory.ItemInstance> GenerateRewards(System.Random rnd, NetworkProtocol.PlayerProfile profile, int farmCoeff = 1, List<RewardProbability> customRewards = null)
        {
            var itemsList = new List<NetworkProtocol.Inventory.ItemInstance>();

            // Three cases: with selectors, keep the rewards that any selector accepts and add the
            // custom ones; without selectors but with custom rewards, copy all rewards and add
            // them; otherwise the rewards array goes to the generator unchanged.
            bool hasSelectors = selectors != null && selectors.Length > 0;
            List<RewardProbability> items = null;
            if (hasSelectors)
            {
                items = rewards.Where(ip => {
                    int count = selectors.Length;
                    for (int i = 0; i < count; i++)
                    {
                        if (selectors[i].ShouldSelect(ip, profile))
                            return true;
                    }

                    return false;
                }).ToList();

                if (customRewards != null)
                {
                    items.AddRange(customRewards);
                }
            }
            else if(customRewards != null)
            {
                items = new List<RewardProbability>(rewards);
                items.AddRange(customRewards);
            }
            

            var generator = new RewardGenerator(rnd, items != null ? items.ToArray() : rewards, minAmount, maxAmount, randomStackAmount);
            var rewardsCount = generator.GenerateRewards();
            foreach (var reward in rewardsCount)
            {
                var ii = new NetworkProtocol.Inventory.ItemInstance();
                // Each generated amount is multiplied by farmCoeff, so 3 with a coefficient of 2
                // becomes 6.
                ii.Amount = reward.amount * farmCoeff;
                ii.ItemRef = reward.item;

                itemsList.Add(ii);
            }

            return itemsList;
        }
    }
}
