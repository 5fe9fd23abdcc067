/*
 * Generates the contents of bronze, gold and magic chests, and holds a refill timer for each chest
 * type, registered with the container for time-based refresh. The three generate methods follow
 * the same steps. First, scripted items are placed for specific purchase numbers. The remaining
 * slots are filled from the chest's probability table, or from a filtered table when an assured
 * roll is requested. Then the purchase counter is advanced and the result is shuffled.
 * GenerateGoods rolls items with a seeded random, adds them to the inventory and notifies quests,
 * so every generated item is granted at once.
 */
using System;
using System.Collections.Generic;
using Balance;
using UnityEngine;
using ItemInstance = NetworkProtocol.Inventory.ItemInstance;
using System.Linq;


namespace NetworkProtocol
{
	public class ChestShopManager : TimerManagerContainer
	{
		public ChestShopManager(ILocalServicesEnvironment env) : base(env)
		{
			managers.Add(bronze = new BronzeChestTimer(env));
			managers.Add(gold = new GoldChestTimer(env));
			managers.Add(magic = new MagicChestTimer(env));
		}

		public BronzeChestTimer bronze { get; private set; }
		public GoldChestTimer gold { get; private set; }
		public MagicChestTimer magic { get; private set; }

		public List<ItemInstance> GenerateBronzeChest(int count, bool assured = false)
		{
			List<ItemInstance> generatedChestContent = new List<ItemInstance>();

			var countOfItemsToGenerate = count;

			if (B.gameSettings.chestShop.bronzeChestForcedItems != null)
			{
				// Each chest in this purchase has a try number, counted from the profile's running
				// total. For example, with 4 chests already bought and count 3, tries 5 to 7 are
				// checked. A match on try 6 gives one item from its forced table and leaves 2
				// chests to roll normally.
				for (int i = 1; i <= count; ++i)
				{
					var tryNumber = env.Profile.ChestShop.BronzeChestCount + i;
					var forcedItems =
						B.gameSettings.chestShop.bronzeChestForcedItems.forcedItems.Find(fi => fi.tryNumber == tryNumber);

					if (forcedItems == null)
					{
						continue;
					}
					generatedChestContent.AddRange(GenerateGoods(ItemProbabilityTableProxy.Create(forcedItems.probabilities), 1));
					--countOfItemsToGenerate;
				}
			}

			if (countOfItemsToGenerate > 0)
			{
				if (assured)
				{
					// An assured roll limits the table to its uncommon entries.
					var rateProbabilityForBronzeChestTable =
						B.gameSettings.chestShop.bronzeChestTable.probabilities.Where(
							x => x.item.item.rarity == ItemRarity.Uncommon);

					generatedChestContent.AddRange(GenerateGoods(ItemProbabilityTableProxy.Create(rateProbabilityForBronzeChestTable),
						countOfItemsToGenerate));
				}
				else
				{
					generatedChestContent.AddRange(GenerateGoods(ItemProbabilityTableProxy.Create(B.gameSettings.chestShop.bronzeChestTable, env.Profile), countOfItemsToGenerate));
				}
			}
			// The counter advances by the full count, whether the items were forced or rolled, so
			// later calls see the right try numbers.
			env.Profile.ChestShop.BronzeChestCount += count;

			// The shuffle uses the seed after GenerateGoods has advanced it, so the order can be
			// reproduced from the saved seed.
			generatedChestContent.Shuffle(new System.Random(env.Profile.CurrentRandomSeed));

			return generatedChestContent;
		}

		public List<ItemInstance> GenerateGoldChest(int count, bool assured = false)
		{
			List<ItemInstance> generatedChestContent = new List<ItemInstance>();

			var countOfItemsToGenerate = count;

			if (B.gameSettings.chestShop.goldChestForcedItems != null)
			{
				for (int i = 1; i <= count; ++i)
				{
					var tryNumber = env.Profile.ChestShop.GoldChestCount + i;
					var forcedItems =
						B.gameSettings.chestShop.goldChestForcedItems.forcedItems.Find(fi => fi.tryNumber == tryNumber);

					if (forcedItems == null)
					{
						continue;
					}
					generatedChestContent.AddRange(GenerateGoods(ItemProbabilityTableProxy.Create(forcedItems.probabilities), 1));
					--countOfItemsToGenerate;
				}
			}
			if (countOfItemsToGenerate > 0)
			{
				if (assured)
				{
					// An assured gold roll limits the table to hero items.
					var rateProbabilityForGoldChestTable =
					   B.gameSettings.chestShop.goldChestTable.probabilities.Where(x => x.item.item is HeroItem);

					generatedChestContent.AddRange(GenerateGoods(ItemProbabilityTableProxy.Create(rateProbabilityForGoldChestTable),
						countOfItemsToGenerate));

				}
				else
				{
					generatedChestContent.AddRange(GenerateGoods(ItemProbabilityTableProxy.Create(B.gameSettings.chestShop.goldChestTable, env.Profile), countOfItemsToGenerate));

				}
			}


			env.Profile.ChestShop.GoldChestCount += count;

			generatedChestContent.Shuffle(new System.Random(env.Profile.CurrentRandomSeed));

			return generatedChestContent;
		}

		public List<ItemInstance> GenerateMagicChest(int count)
		{
			List<ItemInstance> generatedChestContent = new List<ItemInstance>();

			var countOfItemsToGenerate = count;

			if (B.gameSettings.chestShop.magicChestForcedItems != null)
			{
				for (int i = 1; i <= count; ++i)
				{
					var tryNumber = env.Profile.ChestShop.MagicChestCount + i;
					var forcedItems =
						B.gameSettings.chestShop.magicChestForcedItems.forcedItems.Find(fi => fi.tryNumber == tryNumber);

					if (forcedItems == null)
					{
						continue;
					}
					generatedChestContent.AddRange(GenerateGoods(ItemProbabilityTableProxy.Create(forcedItems.probabilities), 1));
					--countOfItemsToGenerate;
				}
			}

			if (countOfItemsToGenerate > 0)
			{
				generatedChestContent.AddRange(GenerateGoods(ItemProbabilityTableProxy.Create(B.gameSettings.chestShop.magicChestTable, env.Profile), countOfItemsToGenerate));
			}

			env.Profile.ChestShop.MagicChestCount += count;

			generatedChestContent.Shuffle(new System.Random(env.Profile.CurrentRandomSeed));

			return generatedChestContent;
		}

		private List<ItemInstance> GenerateGoods(ItemProbabilityTableProxy itemProbabilityTableProxy, int counts)
		{
			List<ItemInstance> generatedItems = new List<ItemInstance>();
			// Each call advances the profile seed, so the next roll uses a different sequence.
			System.Random random = new System.Random(env.Profile.CurrentRandomSeed);
			env.Profile.CurrentRandomSeed++;
			var itemGenerator = new ItemGenerator(random, itemProbabilityTableProxy, counts);
			var generatedStoreItemInstances = itemGenerator.GenerateItems();

			foreach (var generatedItem in generatedStoreItemInstances)
			{
				generatedItems.Add(new ItemInstance()
				{
					ItemRef = generatedItem.item.item,
					Amount = generatedItem.item.amount
				});

				// Items are granted to the inventory as they are generated, not later by the
				// caller.
				env.InventoryManager.AddItem(generatedItem.item.item, generatedItem.item.amount);
			}

			env.QuestActions.OnProfileChange(env.Profile);

			return generatedItems;
		}

		public class BronzeChestTimer : ConsumptionTimerManager
		{
			public BronzeChestTimer(ILocalServicesEnvironment env) : base(env)
			{
			}

			public override ConsumptionTimer Timer
			{
				get { return env.Profile.ChestShop.BronzeChestTimer; }
			}

			public override int MaxValue
			{
				get { return B.gameSettings.chestShop.maxBronzeChests; }
			}

			public override TimeSpanContainer RestorationPeriod
			{
				get { return B.gameSettings.chestShop.bronzeChestRestorationPeriod; }
			}

			public override bool IsRefillLocked
			{
				// Refilling stops once total bronze consumption reaches its configured limit.
				get { return Timer.Consumed >= B.gameSettings.chestShop.maxBronzeChestsConsumption; }
			}
		}

		public class GoldChestTimer : ConsumptionTimerManager
		{
			public GoldChestTimer(ILocalServicesEnvironment env) : base(env)
			{
			}

			public override ConsumptionTimer Timer
			{
				get { return env.Profile.ChestShop.GoldChestTimer; }
			}

			public override int MaxValue
			{
				get { return B.gameSettings.chestShop.maxGoldChests; }
			}

			public override TimeSpanContainer RestorationPeriod
			{
				get { return B.gameSettings.chestShop.goldChestRestorationPeriod; }
			}
		}

		public class MagicChestTimer : ConsumptionTimerManager
		{
			public MagicChestTimer(ILocalServicesEnvironment env) : base(env)
			{
			}

			public override ConsumptionTimer Timer
			{
				get { return env.Profile.ChestShop.MagicChestTimer; }
			}

			public override int MaxValue
			{
				get { return B.gameSettings.chestShop.maxMagicChests; }
			}

			public override TimeSpanContainer RestorationPeriod
			{
				get { return B.gameSettings.chestShop.magicChestRestorationPeriod; }
			}
		}



	}
}
