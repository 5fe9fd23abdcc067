/*
 * Item-economy tuning plus a lazily built lookup of all Item balance objects. Per-star and
 * per-rarity arrays hold hero creation, evolution and enhancement costs. The nested
 * RequiredSaturationPointsByLevel evaluates a math expression per enhance level and converts
 * between saturation totals and levels. Every Get method first calls RefreshItems, which fills
 * four dictionaries from BalanceObject<Item>.GetAll once and reuses them afterwards.
 */
using System.Collections.Generic;
using FullInspector;
using UnityEngine;
using System.Linq;

namespace Balance
{
    public class ItemSettings : BalanceObject<ItemSettings>
    {
        public class RequiredSaturationPointsByLevel : MathExpressionSerialized<RequiredSaturationPointsByLevel>
        {
            [MathExpressionEvaluator]
            public int GetRequiredSaturationPoints(int enhanceLevel)
            {
                return (int)EvaluateMathExpression(enhanceLevel);
            }

            /// <summary>
            /// Total saturation needed to reach enhanceLevel from zero: sums levels 0 through
            /// enhanceLevel - 1, so 3 sums levels 0, 1 and 2, and zero or negative input gives 0.
            /// </summary>
            public int GetRequiredSaturationPointsForAllLevels(int enhanceLevel)
            {
                enhanceLevel -= 1;
                int result = 0;
                while (enhanceLevel >= 0)
                {
                    result += this.GetRequiredSaturationPoints(enhanceLevel);
                    --enhanceLevel;
                }
                return result;
            }

            /// <summary>
            /// Inverse of the sum above: keeps adding the next level's requirement while the
            /// running total stays within saturation. With 10 per level and saturation 25, the
            /// totals 10 and 20 fit and 30 does not, so the result is 2.
            /// </summary>
            public int GetEnhanceLevelBySaturationPoints(int saturation)
            {
                int level = 0;
                int needSaturation = this.GetRequiredSaturationPoints(level);
                while (needSaturation <= saturation)
                {
                    ++level;
                    needSaturation += this.GetRequiredSaturationPoints(level);
                }
                return level;
            }
        }

        [Tooltip("Если такой персонаж уже есть- то вместо персонажа игрок получает некоторое (зависящее от качества (звезд) получаемого персонажа) количество осколков души этого персонажа.")]
        public int[] soulGemsForHeroByStars;

        [Space(10)]
        //Количество осколков души, которые тратится для создания своего героя
        public int[] soulGemsForCreateHeroByStars;

        //Стоимость создания своего героя
        public int[] goldForCreateHeroByStars;

        [Space(10)]
        //Количество осколков души, которые тратится для эволюции своего героя
        public int[] soulGemsForEvolveHeroByStars;

        //Стоимость эволюции своего героя
        public int[] goldForEvolveHeroByStars;

        [Space(10)]
        //Очков насыщения для перехода на следующий уровень
        public RequiredSaturationPointsByLevel[] requiredSaturationPointsByRarity;
        
        public int[] enhanceGoldPriceByRarity;

        //Ограничение на уровень прокачки для конкретного уровня редкости
        public int[] maxEnhanceLevelByRarity;

        //процент насыщения для сожрания предмета
        public double[] restoreSaturationPercentByRarity;

        public int[] convertRarityToSaturation;
        public int maxItemCount = 999;

        private Dictionary<string, Item> items;
        private Dictionary<string, EquipmentItem> equipmentItems;
        private Dictionary<Card, SoulGemItem> soulItems;
        private Dictionary<NetworkProtocol.CurrencyType, CurrencyItem> currencyItems;

        public int GetSoulGemsForCreateHero(int stars)
        {
            // Stars are 1-based; the index is clamped, so 0 stars reads the first entry and more
            // stars than entries read the last.
            return soulGemsForCreateHeroByStars[Mathf.Clamp((stars - 1), 0, soulGemsForCreateHeroByStars.Length - 1)];
        }

        public int GetGoldForCreateHero(int stars)
        {
            return goldForCreateHeroByStars[Mathf.Clamp((stars - 1), 0, goldForCreateHeroByStars.Length - 1)];
        }

        /// <summary>
        /// Builds the caches only on the first call, while items is still null, so balance objects
        /// added later are not picked up. Dictionary.Add throws on a repeated name, card or
        /// currency type, so each must be unique among the items.
        /// </summary>
        private void RefreshItems()
        {
            if (items != null)
                return;

            items = new Dictionary<string, Item>();
            soulItems = new Dictionary<Card, SoulGemItem>();
            equipmentItems = new Dictionary<string, EquipmentItem>();
            currencyItems = new Dictionary<NetworkProtocol.CurrencyType, CurrencyItem>();

            var itemsList = BalanceObject<Item>.GetAll();
            foreach (var item in itemsList)
            {
                items.Add(item.name, item);

                // Each cast is tested separately, so one item can be entered in more than one
                // typed dictionary.
                var soulItem = item as SoulGemItem;
                if (soulItem != null)
                {
                    soulItems.Add(soulItem.card, soulItem);
                }

                var equipmentItem = item as EquipmentItem;
                if (equipmentItem != null)
                {
                    equipmentItems.Add(equipmentItem.name, equipmentItem);
                }

                var currencyItem = item as CurrencyItem;
                if (currencyItem != null)
                {
                    currencyItems.Add(currencyItem.type, currencyItem);
                }
            }
        }

        public SoulGemItem GetSoulItem(Card card)
        {
            RefreshItems();

            // The indexer throws KeyNotFoundException when no SoulGemItem references this card;
            // the same holds for the lookups below.
            return soulItems[card];
        }

        public EquipmentItem GetEquipmentItem(string name)
        {
            RefreshItems();

            return equipmentItems[name];
        }

        public CurrencyItem GetCurrencyItem(NetworkProtocol.CurrencyType type)
        {
            RefreshItems();

            return currencyItems[type];
        }

        public Item GetItem(string name)
        {
            RefreshItems();

            return items[name];
        }

        public List<Item> GetItemsByRarity(ItemRarity rarity)
        {
            RefreshItems();

            // Filters the cached values by rarity and returns a new list on each call.
            return items.Values.FindAll(x => x.rarity == rarity).ToList();
        }
    }
}
