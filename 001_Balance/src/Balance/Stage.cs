/*
 * Campaign map data: maps group stages, stages list map entries, and entries reference normal and
 * elite campaign levels. Stage turns a mode into unlock levels, energy costs and the last playable
 * index. CampaignLevel builds enemy decks for its waves, and its fsObject validator requires a
 * non-empty reward table. LevelBonusItemSettings produces extra rewards for a campaign level
 * through the same RewardGenerator that the reward tables use.
 */
using System;
using System.Collections.Generic;
using NetworkProtocol.Cards;
using UnityEngine;
using FullInspector;
using FullSerializer;
using NetworkProtocol;
using NetworkProtocol.Campaign;
using System.Linq;

namespace Balance
{
    public class LevelBonusItemSettings : BalanceObject<LevelBonusItemSettings>
    {
        public class BonusItemConfig
        {
            public int fromLevel;
            public int toLevel;            
            public int probability;
            public ItemStack item = new ItemStack();
        }
        
        public int minAmount;
        public int maxAmount = 2;
        public BonusItemConfig[] bonusItems;

        /// <summary>
        /// Keeps the configs whose inclusive range covers campaignLevel, so a range of 1 to 5
        /// includes both 1 and 5, wraps each as a non-required RewardProbability and runs
        /// RewardGenerator with random stack amounts. Unlike RewardProbabilityTable, the amounts
        /// are not scaled.
        /// </summary>
        public List<NetworkProtocol.Inventory.ItemInstance> GenerateBonusRewards(System.Random rnd, int campaignLevel)
        {
            List<NetworkProtocol.Inventory.ItemInstance> itemsList = new List<NetworkProtocol.Inventory.ItemInstance>();
            BonusItemConfig[] avaibleItems = ArrayExtensions.FindAll(bonusItems, (BonusItemConfig reward) =>
            {
                return reward.fromLevel <= campaignLevel && reward.toLevel >= campaignLevel;
            });

            RewardProbability[] avaibleRewards = new RewardProbability[avaibleItems.Length];
            for (int i = 0; i < avaibleItems.Length; i++)
            {
                avaibleRewards[i] = new RewardProbability();
                avaibleRewards[i].item = avaibleItems[i].item;
                avaibleRewards[i].probability = avaibleItems[i].probability;
                avaibleRewards[i].required = false;
            }

            var generator = new RewardGenerator(rnd, avaibleRewards, minAmount, maxAmount, true);
            var rewardsCount = generator.GenerateRewards();
            foreach (var reward in rewardsCount)
            {
                var ii = new NetworkProtocol.Inventory.ItemInstance();
                ii.Amount = reward.amount;
                ii.ItemRef = reward.item;
                
                itemsList.Add(ii);
            }

            return itemsList;
        }
    }

    public class Map : BalanceObject<Map>
    {
        public Stage[] stages;
        public LevelBonusItemSettings levelBonus;
    }

    [Serializable]
    public class MapEntry
    {
        public enum Type
        {
            Building,
            Bonfire,
        }

        /// <summary>
        /// Only buildings are replayable, and the elite level is shown in the inspector only for
        /// them.
        /// </summary>
        public bool replayable
        {
            get
            {
                return type == Type.Building;
            }
        }

        public Type type;
        public CampaignLevel normalLevel;

        [FullInspector.InspectorShowIf("replayable")]
        public EliteCampaignLevel eliteLevel;

        /// <summary>
        /// Indexes are 0-based and keys 1-based: stage 0, level 2 gives stage_1_level_3_caption.
        /// </summary>
        public static string Caption(int stage, int level)
        {
            return LC.T(string.Format("stage_{0}_level_{1}_caption", stage + 1, level + 1));
        }

        public static string Description(int stage, int level)
        {
            return LC.T(string.Format("stage_{0}_level_{1}_description", stage + 1, level + 1));
        }
    }

    [Serializable]
    public class MapObject
    {
        public bool replayable;
        public CampaignLevel normalLevel;
        public EliteCampaignLevel eliteLevel;

        public string captionKey = string.Empty;
        public string descriptionKey = string.Empty;

        public string caption { get { return LC.T(captionKey); } }

        public string description { get { return LC.T(descriptionKey); } }
    }

    [Serializable]
    public class Stage : BalanceObject<Stage>
    {
        [UnityEngine.SerializeField]
        private int normalUnlockLevel;

        [UnityEngine.SerializeField]
        private int eliteUnlockLevel;

        public AssetRef<global::Stage> view;
        public MapEntry[] entries;
        public CutScene intro;

        [UnityEngine.SerializeField]
        private int startLevelEnergyPrice = 2;

        [UnityEngine.SerializeField]
        private int winLevelEnergyPrice = 4;

        [UnityEngine.SerializeField]
        private int eliteEnergyPriceCoefficient = 2;

        /// <summary>
        /// Index 0 maps to the key stage_1_caption.
        /// </summary>
        public static string GetCaption(int index)
        {
            return LC.T(string.Format("stage_{0}_caption", index + 1));
        }

        /// <summary>
        /// Every mode other than Normal uses the elite unlock level.
        /// </summary>
        public int GetUnlockLevel(Mode mode)
        {
            return mode != Mode.Normal ? eliteUnlockLevel : normalUnlockLevel;
        }

        /// <summary>
        /// Non-normal modes multiply by eliteEnergyPriceCoefficient; with the defaults 2, 4 and 2,
        /// a start costs 2 or 4 and a win 4 or 8.
        /// </summary>
        public int GetStartEnergyPrice(Mode mode)
        {
            if (mode == Mode.Normal)
                return startLevelEnergyPrice;

            return startLevelEnergyPrice * eliteEnergyPriceCoefficient;
        }

        public int GetWinEnergyPrice(Mode mode)
        {
            if (mode == Mode.Normal)
                return winLevelEnergyPrice;

            return winLevelEnergyPrice * eliteEnergyPriceCoefficient;
        }

        /// <summary>
        /// Equals the start price plus the win price for the same mode: 6 in normal and 12 in elite
        /// with the defaults.
        /// </summary>
        public int GetEnergyTotalPrice(Mode mode)
        {
            int price = startLevelEnergyPrice + winLevelEnergyPrice;

            if (mode == Mode.Normal)
                return price;

            return price * eliteEnergyPriceCoefficient;
        }

        /// <summary>
        /// Normal mode returns the last entry index, or -1 when entries is empty. Other modes
        /// return the index of the last replayable entry, or 0 when there is none; for Building,
        /// Bonfire, Building, Bonfire that is 2, against 3 for normal.
        /// </summary>
        public int GetLastStageLevelIndex(Mode mode)
        {
            if(mode == Mode.Normal)
            {
                return entries.Length - 1;
            }

            int result = 0;
            int i = 0;
            foreach (var it in entries)
            {
                if(it.replayable)
                {
                    result = i;
                }

                ++i;
            }

            return result;
        }
    }

    public class CampaignLevelValidator : BalanceValidatorProcessor<CampaignLevel>
    {
        protected override void OnValidate(CampaignLevel instance)
        {
            // Null levels pass; otherwise a missing table or a null or empty reward list is
            // reported with the level name.
            if(instance == null)
            {
                return;
            }

            if (instance.rewardTable == null || (instance.rewardTable.rewards == null || instance.rewardTable.rewards.Length <= 0))
            {
                ThrowException("Empty reward table for level: " + instance.name);
            }
        }
    }

    [fsObject(Processor = typeof(CampaignLevelValidator))]
    public class CampaignLevel : BalanceObject<CampaignLevel>
    {
        /// <summary>
        /// Builds a new LevelDescription from level, stars and rarity on every read.
        /// </summary>
        public LevelDescription description
        {
            get
            {
                return new LevelDescription()
                {
                    level = level,
                    stars = stars,
                    rarity = rarity
                };
            }
        }
        public int level = 1;
        public int stars = 1;
        public int rarity;
        public double hpModificator;
        public BattleDetails[] waves;
        public RewardProbabilityTable rewardTable;
        public BattleCutScene[] cutScenes;

        /// <summary>
        /// Each wave gets its own network id base: starting at 100 with offset 10, three waves use
        /// 100, 110 and 120. Every deck shares this level's level, stars and rarity and an HP
        /// factor of 1.0 plus hpModificator, so 0.5 gives 1.5.
        /// </summary>
        public List<NetworkProtocol.Cards.Deck> GenerateWavesDecks(int generatedNetworkIdStart, int networkIdOffset)
        {
            List<NetworkProtocol.Cards.Deck> result = new List<NetworkProtocol.Cards.Deck>();
            foreach (var i in waves)
            {
                result.Add(i.GenerateDeck(generatedNetworkIdStart, level, stars, rarity, 1.0 + hpModificator));
                generatedNetworkIdStart += networkIdOffset;
            }

            return result;
        }
    }

    /// <summary>
    /// Elite variant that adds a soul gem, an amount and a probability to the base level data.
    /// </summary>
    public class EliteCampaignLevel : CampaignLevel
    {
        public SoulGemItem soulGem;
        public int soulAmount;
        public int soulProbability;
    }
}
