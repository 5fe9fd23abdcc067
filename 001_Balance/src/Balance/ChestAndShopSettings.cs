/*
 * Holds chest balance data: a probability table, forced items, prices, pack sizes, restoration
 * periods and caps for the bronze, gold and magic chests. An ItemProbabilityTable lists weighted
 * item stacks and can carry selectors. ItemProbabilityTableProxy.Create narrows that list for one
 * PlayerProfile by keeping each entry that at least one selector accepts.
 * AccountLevelRarityItemProbabilityFilter is such a selector: it checks account level and item
 * rarity. The proxy is what a consumer of the weights reads instead of the raw table.
 */
using System;
using FullInspector;
using NetworkProtocol;
using System.Linq;
using UnityEngine;

namespace Balance
{	
	public class ChestShopSettings : BalanceObject<ChestShopSettings>
	{
		public ItemProbabilityTable bronzeChestTable;
		public ItemProbabilityTable goldChestTable;
		public ItemProbabilityTable magicChestTable;
		public ChestForcedItems bronzeChestForcedItems;
		public ChestForcedItems goldChestForcedItems;
		public ChestForcedItems magicChestForcedItems;

		public Currency bronzeChestPrice;
		public Currency bronzeChestPackPrice;

		public int bronzeChestPackSize = 10;

		public Currency goldChestPrice;
		public Currency goldChestPackPrice;

		public int goldChestPackSize = 10;

		public int magicChestCrystalsPrice = 400;

		public int magicChestPackSize = 6;

        public TimeSpanContainer bronzeChestRestorationPeriod;
        public TimeSpanContainer goldChestRestorationPeriod;
        public TimeSpanContainer magicChestRestorationPeriod;

		public int maxBronzeChests = 1;

		public int maxBronzeChestsConsumption = 5;

		public int maxGoldChests = 1;

		public int maxMagicChests = 1;
	}

	[Serializable]
	public class ItemProbability
	{
		public ItemStack item;
		/// <summary>
		/// The FullInspector attribute looks up ShowProbability by this name string, so renaming
		/// the property silently breaks the link.
		/// </summary>
		[InspectorShowIf("ShowProbability")]
		public int probability;
		
		/// <summary>
		/// Always true here, so the probability field is shown; a subclass can override it to hide
		/// the field.
		/// </summary>
		protected virtual bool ShowProbability { get { return true; } }
	}

	public class ItemProbabilityTable : BalanceObject<ItemProbabilityTable>
	{
		public bool setRandomStackAmount;
		
		public ItemProbabilitySelector[] selectors;

        public ItemProbability[] probabilities;
		
		/// <summary>
		/// Writes one row per entry to the error log: name, amount, weight and share of the total
		/// weight. With weights 30 and 10 the sum is 40, so the shares print as 0.7500 and 0.2500.
		/// </summary>
		[InspectorButton]
		void ToTable()
		{
			var output = "\n";
			var sum = probabilities.Sum<ItemProbability>(x => x.probability);
			foreach (var p in probabilities)
			{
				output += p.item.item.name + "\t\t";
				output += p.item.amount + "\t";
				output += p.probability + "\t";
				output += string.Format("{0:0.0000}", p.probability / (float)sum) + "\t";
				output += "\n";
			}
			
			LogModule<LogModuleConfigs.Global>.e(output);
		}
	}

	public class ItemProbabilityTableProxy
	{
		public bool setRandomStackAmount { get; private set; }
		public System.Collections.Generic.IEnumerable<ItemProbability> probabilities { get; private set; }

		/// <summary>
		/// Copies the random-stack flag and uses the table's own array, the same reference and not
		/// a copy, when there are no selectors. Otherwise it keeps only the entries that at least
		/// one selector accepts for this profile.
		/// </summary>
		public static ItemProbabilityTableProxy Create(ItemProbabilityTable itemProbabilityTable, PlayerProfile profile)
		{
			var itemProbabilityTableProxy = new ItemProbabilityTableProxy();
			itemProbabilityTableProxy.setRandomStackAmount = itemProbabilityTable.setRandomStackAmount;
            itemProbabilityTableProxy.probabilities = itemProbabilityTable.probabilities;
			// A null or empty selector array means no filtering at all, not "select nothing".
			bool hasSelectors = itemProbabilityTable.selectors != null && itemProbabilityTable.selectors.Length > 0;
			if (hasSelectors)
			{
                var probabilities = itemProbabilityTable.probabilities;
				// ToList runs the filter once at creation, so later profile changes don't alter an
				// existing proxy.
				itemProbabilityTableProxy.probabilities = probabilities
					.Where(ip => 
						{
                            for (int i = itemProbabilityTable.selectors.Length, j = 0; j < i; j++)
							{
								var selector = itemProbabilityTable.selectors[j];
								if (selector.ShouldSelect(ip, profile))
									return true;
							}
							return false;
						})
					.ToList();
			}
			return itemProbabilityTableProxy;
		}
		
		/// <summary>
		/// Wraps an already prepared sequence; setRandomStackAmount keeps its default of false.
		/// </summary>
		public static ItemProbabilityTableProxy Create(System.Collections.Generic.IEnumerable<ItemProbability> probabilities)
		{
			var itemProbabilityTableProxy = new ItemProbabilityTableProxy();
			itemProbabilityTableProxy.probabilities = probabilities;
			return itemProbabilityTableProxy;
		}
	}
	
	public abstract class ItemProbabilitySelector
	{
		public abstract bool ShouldSelect(ItemProbability probability, PlayerProfile profile);
	}
	
	[Serializable]
	public class AccountLevelRarityItemProbabilityFilter : ItemProbabilitySelector
	{
		[SerializeField]
		protected int fromAccountLevel = 0;
		[SerializeField]
		protected ItemRarity itemRarity;
        [SerializeField]
        [InspectorName("Exact Match")]
        protected bool exactMath = true;
		
		/// <summary>
		/// The entry passes only when profile.Level is at least fromAccountLevel. Rarity must then
		/// equal itemRarity in exact mode, or be at least itemRarity by enum order otherwise.
		/// </summary>
		public override bool ShouldSelect(ItemProbability probability, PlayerProfile profile)
		{
            if (exactMath)
                return profile.Level >= fromAccountLevel && probability.item.item.rarity == itemRarity;
            else
                return profile.Level >= fromAccountLevel && probability.item.item.rarity >= itemRarity;
		}
	}
}
