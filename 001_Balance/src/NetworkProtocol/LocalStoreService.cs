/*
 * Handles store requests for the local profile: chests, shop items, energy, tickets and Midas coin
 * conversion. Paid actions call MoneyManager.Spend before they grant anything, while free chests
 * use up a charge from a ChestShopManager timer instead. Once items are granted, quest actions are
 * told about the chest or profile change. Several methods advance the profile's CurrentRandomSeed
 * so that later draws differ.
 */
namespace NetworkProtocol
{
	using System.Collections.Generic;
	using System.Linq;
	
	public class LocalStoreService : ManagerBase, StoreService.Iface 
	{
		public LocalStoreService(ILocalServicesEnvironment env) : base(env)
		{
		}

		public void ApplyPurchase(long messageId)
		{
			env.MoneyManager.ApplyHardPurchase(messageId);
		}

		public List<NetworkProtocol.Inventory.ItemInstance> FreeBronzeChest()
		{
			// Free chests take a charge from the bronze timer instead of spending money.
			env.ChestShopManager.bronze.Use(1);

			var result = env.ChestShopManager.GenerateBronzeChest(1);

			// The count passed to the quest hook is read after the chest has been generated.
			env.QuestActions.OnBuyChest(Balance.ChestType.Bronze, env.Profile.ChestShop.BronzeChestCount);

			return result;
		}

		public List<NetworkProtocol.Inventory.ItemInstance> BuyBronzeChest()
		{
			env.MoneyManager.Spend(B.gameSettings.chestShop.bronzeChestPrice, "BuyBronzeChest");

			var result = env.ChestShopManager.GenerateBronzeChest(1);

			env.QuestActions.OnBuyChest(Balance.ChestType.Bronze, env.Profile.ChestShop.BronzeChestCount);

			return result;
		}

		public List<NetworkProtocol.Inventory.ItemInstance> BuyBronzeChestPack()
		{
			env.MoneyManager.Spend(B.gameSettings.chestShop.bronzeChestPackPrice, "BuyBronzeChestPack");

			// The first chest of a pack is generated with assured set, and the remaining packSize
			// - 1 are ordinary.
			var result = env.ChestShopManager.GenerateBronzeChest(1, assured: true);

			result.AddRange(env.ChestShopManager.GenerateBronzeChest(B.gameSettings.chestShop.bronzeChestPackSize - 1));

			// One quest notification is sent per chest, with the ordinals ending at the current
			// count. For example, a pack size of 10 and a count of 25 report 16 through 25.
			for (var i = 1; i <= B.gameSettings.chestShop.bronzeChestPackSize; i++)
			{
				env.QuestActions.OnBuyChest(Balance.ChestType.Bronze, env.Profile.ChestShop.BronzeChestCount - B.gameSettings.chestShop.bronzeChestPackSize + i);
			}

			return result;
		}

		public List<NetworkProtocol.Inventory.ItemInstance> FreeGoldChest()
		{
			env.ChestShopManager.gold.Use(1);

			var result = env.ChestShopManager.GenerateGoldChest(1);

			env.QuestActions.OnBuyChest(Balance.ChestType.Gold, env.Profile.ChestShop.GoldChestCount);

			return result;
		}

		public List<NetworkProtocol.Inventory.ItemInstance> BuyGoldChest()
		{
			env.MoneyManager.Spend(B.gameSettings.chestShop.goldChestPrice, "BuyGoldChest");

			var result = env.ChestShopManager.GenerateGoldChest(1);

			env.QuestActions.OnBuyChest(Balance.ChestType.Gold, env.Profile.ChestShop.GoldChestCount);

			return result;
		}

		public List<NetworkProtocol.Inventory.ItemInstance> BuyGoldChestPack()
		{
			env.MoneyManager.Spend(B.gameSettings.chestShop.goldChestPackPrice, "BuyGoldChestPack");

			var result = env.ChestShopManager.GenerateGoldChest(1, assured: true);

			result.AddRange(env.ChestShopManager.GenerateGoldChest(B.gameSettings.chestShop.goldChestPackSize - 1));
			
			for (var i = 1; i <= B.gameSettings.chestShop.goldChestPackSize; i++)
			{
				env.QuestActions.OnBuyChest(Balance.ChestType.Gold, env.Profile.ChestShop.GoldChestCount - B.gameSettings.chestShop.goldChestPackSize + i);
			}

			return result;
		}

		public List<NetworkProtocol.Inventory.ItemInstance> FreeMagicChest()
		{
			// Takes a charge from the magic timer; this method generates no items and returns an
			// empty list.
			env.ChestShopManager.magic.Use(1);

			return new List<NetworkProtocol.Inventory.ItemInstance>();
		}

		public List<NetworkProtocol.Inventory.ItemInstance> BuyMagicChest()
		{
			// Magic chests are paid in crystals and produce magicChestPackSize bronze chests. This
			// method sends no quest notification.
			env.MoneyManager.Spend(B.gameSettings.chestShop.magicChestCrystalsPrice, NetworkProtocol.CurrencyType.Crystals, "BuyMagicChest");

			var result = env.ChestShopManager.GenerateBronzeChest(B.gameSettings.chestShop.magicChestPackSize);

			return result;
		}

		public void BuyEndurance()
		{
			// The price tier is the number of energy purchases already counted by the restore
			// timer. That timer is incremented only at the end, so the first purchase uses tier 0.
			env.MoneyManager.Spend(B.gameSettings.shops.endurance.price.Get(env.ShopManager.energyBuyCountRestoreTimer.Timer.Consumed), "BuyEnergy");

			env.Profile.Energy.Value += B.gameSettings.shops.endurance.amount;

			var op = NetworkProtocol.ServerMessages.StatisticsMessageType.ProfileInfo;
			var curency = new NetworkProtocol.Currency()
			{
				Type = CurrencyType.Energy,
				Free = B.gameSettings.shops.endurance.amount
			};
			var reason = "BuyEnergy";

			LogStatisticMessage(op, curency, reason);

			env.ShopManager.energyBuyCountRestoreTimer.Use(1);
		}

		public void RefreshStore(string storeType)
		{
			var shop = env.ShopManager.GetShopByType(storeType);

			// The price is based on the refresh count before the increment; the first refresh uses
			// tier 0. It is paid before anything changes, so a refresh that can't be paid changes
			// nothing.
			env.MoneyManager.Spend(shop.Settings.refreshPrice.Get(shop.RefreshTimes), "ResreshStore", Statistics.Params("storeType", storeType));

			// The seed is advanced before the Random is built, so each refresh draws a new shop
			// seed.
			env.Profile.CurrentRandomSeed++;
			var random = new System.Random(env.Profile.CurrentRandomSeed);

			shop.Seed = random.Next();

			// Clearing the bought list lets every index of the regenerated goods be bought again.
			shop.BoughtItmes = new List<int>();

			shop.RefreshTimes++;
		}

		public void BuyStoreItem(string storeType, int index)
		{
			var shop = env.ShopManager.GetShopByType(storeType);

			var shopItems = shop as NetworkProtocol.Shops.ShopItems;
			var goods = shopItems.GetGoods();
			// The index must fall within the current goods, and each index can be bought once per
			// refresh.
			if (index < 0 || index >= goods.Count())
			{
				throw new System.Exception("[BuyStoreItem] invalid item index");
			}
			if (shop.BoughtItmes != null && shop.BoughtItmes.Contains(index))
			{
				throw new System.Exception("[BuyStoreItem] item already bought");
			}
			var item = goods [index];

			env.MoneyManager.Spend(item.price, "BuyStoreItem", Statistics.Params("storeType", storeType, "item", item.item.item.name));
			shop.BoughtItmes.Add(index);
			env.InventoryManager.AddItem(item.item.item, item.item.amount);

			// Soul-gem purchases for cards already in the deck are tallied per card.
			CheckBoughtHero(item.item.item);

			env.QuestActions.OnProfileChange(env.Profile);
		}

		private void CheckBoughtHero(Balance.ItemStack item)
		{
			var gem = item.item as Balance.SoulGemItem;
			if (gem != null)
			{
				var card = env.Profile.Deck.Cards.Find(x => x.card == gem.card);
				if (card != null)
				{
					var count = 0;
					var key = card.NetworkId.ToString();
					// TryGetValue leaves count at 0 for a card not seen before. For example, 5
					// stored plus 10 bought stores 15.
					env.Profile.SpendHardCurrency.BoughtHeroes.TryGetValue(key, out count);

					env.Profile.SpendHardCurrency.BoughtHeroes [key] = count + item.amount;
				}
			}
		}

		public UseMidasResult UseMidas()
		{
			// For example, with midasTimes 3, uses are allowed while 0, 1 or 2 have been consumed,
			// and the fourth throws.
			if (env.Profile.Midas.Consumed >= B.gameSettings.vip[env.Profile.VipStatus].midasTimes)
			{
				throw new System.Exception("[UseMidas] max value");
			}

			// Price and base reward are both tiered by the uses consumed so far, and the reward
			// also scales with profile level.
			var price = B.gameSettings.midas.GetPrice(env.Profile.Midas.Consumed);
			var newCoins = B.gameSettings.midas.GetReward(env.Profile.Level, env.Profile.Midas.Consumed);
			// The Random is built from the seed before the seed is incremented, so this use
			// consumes the current seed.
			var random = new System.Random(env.Profile.CurrentRandomSeed);

			env.Profile.CurrentRandomSeed++;

			double r = random.NextDouble();
			int multi = 1;

			// Modifiers are taken in list order, and the first one whose probability exceeds r
			// wins. For example, with (0.1, x3) then (0.3, x2), r = 0.2 gives x2. If none matches,
			// the multiplier stays 1.
			foreach (var modifier in B.gameSettings.midas.modifiers)
			{
				if (r < modifier.probability)
				{
					multi = modifier.multiplyer;
					break;
				}
			}
			newCoins = newCoins * multi;
			// Crystals are spent before coins are earned and before the use counter goes up.
			env.MoneyManager.Spend(price, NetworkProtocol.CurrencyType.Crystals, "Midas");
			env.MoneyManager.Earn(newCoins, NetworkProtocol.CurrencyType.Coins, "Midas");

			env.Profile.Midas.Consumed++;

			env.QuestActions.OnCrystalsToCoins();

			return new UseMidasResult()
			{
				AddedCoinsCount = newCoins,
				CritModifier = multi
			};
		}

		public void BuyTickets(int tickets)
		{
			// The cost is the configured amount times the ticket count, in whatever currency type
			// ticketCurrency names. For example, an amount of 20 and 3 tickets cost 60.
			env.MoneyManager.Spend((int)B.gameSettings.shops.ticketCurrency.Amount * tickets, B.gameSettings.shops.ticketCurrency.Type, "BuyTickets", Statistics.Params("tickets", tickets.ToString()));
			env.InventoryManager.AddItem(Balance.CommonItems.Ticket, tickets);
			var op = NetworkProtocol.ServerMessages.StatisticsMessageType.ProfileInfo;
			var curency = new NetworkProtocol.Currency()
			{
				Type = CurrencyType.Tickets,
				Free = tickets
			};
			var reason = "BuyTickets";
			LogStatisticMessage(op, curency, reason);
		}
	}
}
