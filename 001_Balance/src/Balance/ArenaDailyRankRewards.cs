/*
 * Maps a player's daily arena rank to a reward bundle from an editor-configured list.
 * GetRewardsForRank assumes the list is sorted by ascending fromRank, and the inspector button
 * Validate checks that order. Validate also checks the items inside each entry and logs problems
 * without changing any data.
 */
using System;
using System.Collections.Generic;
using FullInspector;
using System.Linq;

namespace Balance
{
    public class ArenaDailyRankRewards : BalanceObject<ArenaDailyRankRewards>
    {
        [InspectorOrder(1)]
        public List<Rewards> rewards;

        /// <summary>
        /// Returns the last entry whose fromRank is at or below the rank, so each entry covers
        /// ranks from its fromRank up to the next entry's. For example, with entries from 1, 11 and
        /// 51, rank 20 matches 1 and 11, and FindLast picks 11. A rank below every fromRank, such
        /// as 0, gets a fresh empty bundle instead of null, so callers can iterate items without a
        /// null check.
        /// </summary>
        public Rewards GetRewardsForRank(int rank)
        {
            var reward = rewards.FindLast(r => rank >= r.fromRank);

            if (reward == null)
            {
                return new Rewards { items = new ItemStack[0] };
            }

            return reward;
        }

        [Serializable]
        public class Rewards
        {
            public int fromRank;
            public ItemStack[] items;
        }


        [InspectorButton, InspectorOrder(0)]
        void Validate()
        {
            if (rewards == null || rewards.Count == 0)
                return;

            // Holds the fromRank of the last accepted entry. Entries rejected for a zero or
            // non-ascending rank don't advance it, so the next entry is still compared with the
            // last good one.
            int currentRank = 0;
            foreach (var reward in rewards)
            {
                if (reward.fromRank == 0)
                {
                    LogModule<LogModuleConfigs.Global>.e("Reward can't be from 0 rank");
                    continue;
                }

                // This also catches negative ranks, because currentRank starts at 0.
                if (reward.fromRank <= currentRank)
                {
                    LogModule<LogModuleConfigs.Global>.e("Reward rank can't be lower or equals to previous reward rank: {0} vs {1}", reward.fromRank, currentRank);
                    continue;
                }

                // The rank is accepted before the items are checked, so an entry with empty items
                // still sets the floor for the next entry.
                currentRank = reward.fromRank;

                if (reward.items == null || reward.items.Length == 0)
                {
                    LogModule<LogModuleConfigs.Global>.w("Reward has empty items for rank: {0}", reward.fromRank);
                    continue;
                }

                foreach (var item in reward.items)
                {
                    if (!item.item)
                    {
                        LogModule<LogModuleConfigs.Global>.e("Reward has empty item for rank: {0}", reward.fromRank);
                    }

                    if (item.amount <= 0)
                    {
                        LogModule<LogModuleConfigs.Global>.w("Item count less or equals to zero for rank: {0}", reward.fromRank);
                    }
                }
            }
        }
    }
}
