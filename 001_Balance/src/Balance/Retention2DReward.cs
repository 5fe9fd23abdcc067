/*
 * Holds the reward for a one-time action: a single hero drawn from a probability table, available
 * from RequiredLevel. The fsObject attribute attaches Retention2DRewardValidator as a
 * FullSerializer processor. It requires a nonzero level and a non-empty table in which each entry
 * is a hero item with amount 1 that is not marked required. GetReward relies on those rules,
 * because it takes the first generated stack as the single result.
 */
using System;
using System.Linq;
using UnityEngine;
using FullInspector;
using FullSerializer;

namespace Balance
{
    [fsObject(Processor = typeof(Retention2DRewardValidator))]
    public class Retention2DReward : BalanceObject<Retention2DReward>
    {
        /// <summary>
        /// miniumm level to use the action
        /// </summary>
        public int RequiredLevel;

        public RewardProbability[] rewardHeroes;

        /// <summary>
        /// Asks RewardGenerator for one draw from rewardHeroes with the given random source.
        /// Passing a seeded System.Random repeats the same hero for the same seed. The first stack
        /// is copied into a network ItemInstance.
        /// </summary>
        public NetworkProtocol.Inventory.ItemInstance GetReward(System.Random rnd)
        {
            var reward = new RewardGenerator(rnd, rewardHeroes, 1, 1);
            var items = reward.GenerateRewards();

            var rew = items[0];
            var res = new NetworkProtocol.Inventory.ItemInstance();
            res.Amount = rew.amount;
            res.ItemRef = rew.item;

            return res;
        }
    }


    public class Retention2DRewardValidator : BalanceValidatorProcessor<Retention2DReward>
    {
        protected override void OnValidate(Retention2DReward instance)
        {
            if (instance == null)
            {
                return;
            }
            // Only exactly 0 counts as unset. Negative levels pass this check.
            if (instance.RequiredLevel == 0)
            {
                ThrowException("Action required level condition is not set: " + instance.RequiredLevel);
            }
            if (instance.rewardHeroes == null || instance.rewardHeroes.Length == 0)
            {
                ThrowException("Retention 2D action reward heroes are not set.");
            }
            foreach (var itemStack in instance.rewardHeroes)
            {
                // Each entry has to pass all three checks: a hero item, amount exactly 1, and not
                // required.
                if (!(itemStack.item.item is HeroItem))
                {
                    ThrowException("Retention 2D action reward could be only a hero.");
                }
                if (itemStack.item.amount != 1)
                {
                    ThrowException("Retention 2D action reward hero amount has to be 1.");
                }
                if (itemStack.required)
                {
                    ThrowException("Retention 2D action reward hero could not be set required.");
                }
            }
        }
    }
}
