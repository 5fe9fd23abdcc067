/*
 * Carries out inventory actions against the environment's profile: feeding experience items to a
 * card, selling, crafting, and enhancing fitted equipment. Each action consumes items through the
 * inventory manager and pays or charges coins through the money manager. Enhance also levels the
 * equipment and prices the saturation added.
 */
using System;
using System.Collections.Generic;
using Balance;
using NetworkProtocol.Inventory;

namespace NetworkProtocol
{
	public class LocalItemService:ItemService.Iface
	{
		private readonly ILocalServicesEnvironment env;

		public LocalItemService(ILocalServicesEnvironment env)
		{
			this.env = env;
		}

		public void UseItem(int cardId, string itemName, int amount)
		{
			var item = env.Profile.Inventory[itemName];
			env.InventoryManager.ConsumeItem(item, amount);
			// Experience equals the count times the item's exp: 3 items worth 50 each give 150.
			env.CardManager.AddExp(env.Profile.Deck.GetCard(cardId), amount*((ExperienceItem) item.item).exp);
		}

		public void SellItem(string itemName, int amount)
		{
			var ii = env.Profile.Inventory[itemName];
			env.InventoryManager.ConsumeItem(ii, amount);
			env.MoneyManager.Earn(ii.item.goldPrice*amount, CurrencyType.Coins, "SellItem", Statistics.Params("item", itemName));
		}

		public void CraftItem(string itemName, int amount)
		{
			var item = Item.Get(itemName);
			// Items marked non-craftable throw; items without craft data only log and return
			// unchanged.
			if(item.CanBeCrafted == false)
				throw new Exception("Item can not be crafted (non craftable): " + itemName);
			if(!item.craft)
			{
				Log.e("Trying to craft item which does not have craft data: {0} ({1})", itemName, amount);
				return;
			}
			// Units are made one at a time, each consuming its ingredients, paying the craft price
			// and adding one item.
			while(amount > 0)
			{
				--amount;
				foreach(var ingredient in item.craft.ingredients)
				{
					var ii = env.Profile.Inventory[ingredient.item.name];
					env.InventoryManager.ConsumeItem(ii, ingredient.amount);
				}
				env.MoneyManager.Spend(item.craft.price, CurrencyType.Coins, "CraftItem", Statistics.Params("item", itemName));

				env.InventoryManager.AddItem(item);
			}
		}

		public void Enhance(int networkId, int position, List<ItemInstance> itemsForEnhance)
		{
			var card = env.Profile.Deck.GetCard(networkId);
			var equipment = card.Equipment.Find(e => e.Position == position);
			// Saturation requirements for this item's rarity. totalSaturation counts the current
			// points plus all points spent on levels already reached, and is used later to cap the
			// price.
			var ss = B.gameSettings.itemSettings.requiredSaturationPointsByRarity[(int) equipment.item.rarity - 1];
			var totalSaturation = equipment.Saturation;
			if (equipment.EnhanceLevel > 0)
				totalSaturation += ss.GetRequiredSaturationPointsForAllLevels(equipment.EnhanceLevel);
			var allSaturation = 0;
			foreach (var ii in itemsForEnhance)
			{
				// Each item adds its saturationPrice, capped at MaxSaturation, and one copy of it
				// is consumed.
				equipment.Saturation += ii.item.saturationPrice;
				if (equipment.Saturation > equipment.MaxSaturation)
					equipment.Saturation = equipment.MaxSaturation;
				allSaturation += ii.item.saturationPrice;

				env.InventoryManager.ConsumeItem(ii, 1);

				var required = ss.GetRequiredSaturationPoints(equipment.EnhanceLevel);
				// Levels up while saturation covers the requirement. With a requirement of 100 and
				// 250 points, it gains two levels and keeps 50 if the requirement stays at 100. At
				// max level the leftover is set to 0.
				while (equipment.Saturation >= required)
				{
					equipment.Saturation -= required;
					equipment.EnhanceLevel++;

					if (equipment.EnhanceLevel > equipment.MaxEnhanceLevel)
						equipment.EnhanceLevel = equipment.MaxEnhanceLevel;
					if (equipment.EnhanceLevel == equipment.MaxEnhanceLevel)
						equipment.Saturation = 0;

					required = ss.GetRequiredSaturationPoints(equipment.EnhanceLevel);
				}
			}

			if (env.Profile.Tutorials.FreeEnchantAttempts <= 0)
			{
				var restSaturation = allSaturation;
				// Charges only for the room left under the cap: with 900 already held, a 1000
				// maximum and 300 added, 100 points are billed at the rarity's gold rate.
				if (totalSaturation + allSaturation > equipment.MaxSaturation)
					restSaturation = equipment.MaxSaturation - totalSaturation;
				var price = restSaturation*B.gameSettings.itemSettings.enhanceGoldPriceByRarity[(int) equipment.item.rarity - 1];
				env.MoneyManager.Spend(price, CurrencyType.Coins, "Enhance", Statistics.Params("item", equipment.item.name, "saturation", restSaturation.ToString()));
			}
			else
				env.Profile.Tutorials.FreeEnchantAttempts -= 1;

			card.UpdateStats();

			env.QuestActions.OnEnhanceItem();
		}

		/// <summary>
		/// Logging channel used by CraftItem.
		/// </summary>
		protected class Log:LogModule<LogModuleConfigs.Services> { }
	}
}
