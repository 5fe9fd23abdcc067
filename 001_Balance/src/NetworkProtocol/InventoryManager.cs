/*
 * Adds and consumes inventory items. AddItem dispatches on item type: it forwards currency,
 * heroes, VIP points, energy and team experience to their managers, expands quest and random items
 * into concrete items, and stacks only consumable items in the profile. Outside the server it also
 * keeps a cache of which cards need which equipment, adjusting it on every stack change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Balance;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;
using NetworkProtocol.Leaderboards;
using NetworkProtocol.ServerMessages;


namespace NetworkProtocol
{
	public class InventoryManager : ManagerBase
	{
		/// <summary>
		/// Created only when not running as the server, so every use below checks IsServer first.
		/// </summary>
		private RequirementsCache requiredItemsCache;

		public InventoryManager(ILocalServicesEnvironment env) : base(env)
		{
			if(!env.IsServer)
			{
				requiredItemsCache=new RequirementsCache(env);
				requiredItemsCache.Init();
			}
		}

		public void UpdateCardRequirements(CardInstance card)
		{
			if(!env.IsServer)
			{	
				requiredItemsCache.AddCard(card);
			}
		}

		public HashSet<CardInstance> GetCardsByRequirement(EquipmentItem item)
		{
			if(!env.IsServer)
			{	
				return requiredItemsCache.GetCards ( item);
			}	
			return new HashSet<CardInstance> ();
		}

		public bool IsRequired(EquipmentItem equipment)
		{
			if (env.IsServer)
				return false;
			if (equipment == null)
				return false;
			return requiredItemsCache.IsRequired (equipment);
		}

		public void AddSoulGem(Card c, int amount)
		{
			var soulGem = B.itemSettings.GetSoulItem(c);
			AddItem(new ItemInstance() { Amount = amount, ItemRef = soulGem });
		}

		public void AddItem(Item i, int count, string source = null, Dictionary<string,string> parameters = null)
		{
			AddItem(new ItemInstance() { Amount = count, ItemRef = i }, source, parameters);
		}

        public void AddItem(ItemInstance item, string source = null, Dictionary<string, string> parameters = null)
		{
			// Works on a copy, so the caller's instance is neither changed nor stored.
			item = item.Copy ();

			if (!item.item)
			{
				LogModule<LogModuleConfigs.Services>.w("Trying to add null item to inventory");
				return;
			}

			var vipItem = item.item as QuestVipItem;
			if (vipItem)
			{
				// Quest rewards scale by VIP status or by team level and are then added as their
				// underlying item.
				AddItem (vipItem.item, vipItem.GetAmount (env.Profile.VipStatus), source, parameters);
				return;
			}

			var teamItem = item.item as QuestTeamLevelItem;
			if (teamItem)
			{
				AddItem (teamItem.item, teamItem.GetAmount (env.Profile.Level));
				return;
			}

			var coinsItem = item.item as CurrencyItem;
			if (coinsItem)
			{
				env.MoneyManager.Earn (coinsItem, item.Amount,source!=null?source:"AsItem", parameters);
				return;
			}

			var heroItem = item.item as HeroItem;
			if (heroItem)
			{
				env.CardManager.AddCard (heroItem.card);
				return;
			}

			var vipPointsItem = item.item as VipPointsItem;
			if (vipPointsItem)
			{
				env.PlayerManager.AddVipPoints (item.Amount);
				return;
			}

			var randomItem = item.item as RandomItem;
			if (randomItem)
			{
				// Picks one item of the given rarity with the profile seed, then advances the
				// seed, so the next pick differs.
				var randomizer = new System.Random(env.Profile.CurrentRandomSeed);
				env.Profile.CurrentRandomSeed++;

				AddItem (B.itemSettings.GetItemsByRarity(randomItem.rarity).RandomChoice(randomizer),
					item.Amount, source, parameters);
				return;
			}

			var renewableItem = item.item as RenewableItem;
			if (renewableItem)
			{
				switch (renewableItem.type)
				{
					case RenewableItem.Type.Energy:
						env.EnergyManager.AddEnergyReward(item.Amount);

						LogStatisticMessage(StatisticsMessageType.BoxReward,
							new Currency() {Type = CurrencyType.Energy, Free = item.Amount}, source != null ? source : "AsItem", parameters);
						return;
				}

				// Energy is the only renewable type handled. Any other type throws.
				throw new Exception("[InventoryManager.AddItem] Unknown renewable item type for item: " + item.item.name);
			}

			var experienceItem = item.item as TeamExperienceItem;
			if (experienceItem)
			{
				env.PlayerManager.AddExp(item.Amount);
				return;
			}


		    // Tickets are logged for statistics and then still stacked below like other items.
		    if (item.item is TicketItem)
		    {
		        LogStatisticMessage(StatisticsMessageType.BoxReward,
		            new Currency() {Type = CurrencyType.Tickets, Free = item.Amount}, source != null ? source : "AsItem", parameters);
		    }

			if (!item.item.CanBeConsumed)
				throw new Exception("[InventoryManager.AddItem] item non consumable: " + item.item.name);

			var inventory = env.Profile.Inventory;
		    // Stacks with an existing entry matched by id or name. A new entry and a merged total
		    // are both clamped to the maximum item count.
		    var inventoryItem = inventory.Items.Find(i => i.ItemRef.IsEqualByIdOrName(item.ItemRef));
		    if (inventoryItem == null)
		    {
		        item.Amount = Math.Min(item.Amount, B.gameSettings.itemSettings.maxItemCount);
                inventory.Items.Add(item);
		    }
		    else
		    {
		        inventoryItem.Amount += item.Amount;
		        inventoryItem.Amount = Math.Min(inventoryItem.Amount, B.gameSettings.itemSettings.maxItemCount);
            }
			if (!env.IsServer)
			{
				// Lowers the cached requirement by the amount just added.
				requiredItemsCache.DecreaseRequiredItems (item.item, item.Amount);
			}

			env.QuestActions.OnProfileChange(env.Profile);
		}

		public void ConsumeItem(ItemInstance item, int amount = 1, CardInstance card = null)
		{
			item = item.Copy ();
			if (!item.item)
			{
				LogModule<LogModuleConfigs.Services>.w("Trying to consume null item");
				return;
			}

			if (!item.item.CanBeConsumed)
				throw new Exception("[InventoryManager.ConsumeItem] item is not consumable");

		    // From here on, item refers to the stored inventory entry, so the subtraction changes
		    // the profile directly. An entry brought to zero stays in the list.
		    item = env.Profile.Inventory.Items.Find(i => i.ItemRef.IsEqualByIdOrName(item.ItemRef));
		    if (item == null)
				throw new Exception("[InventoryManager.ConsumeItem] item not found in inventory");

			if (amount < 0)
				throw new Exception("[InventoryManager.ConsumeItem] negative value");

			if (item.Amount < amount)
				throw new Exception("[InventoryManager.ConsumeItem] not enough amount");

			item.Amount -= amount;
			if (!env.IsServer)
			{
				if (card == null)
				{
					// Without a card, the consumed amount is required again. With a card, the item
					// is treated as equipment used for that card, and the card is removed from
					// that item's requirement.
					requiredItemsCache.IncreaseRequiredItems (item.item, amount);
				}
				else
				{
					requiredItemsCache.RemoveCard ((EquipmentItem)item.item, card);
				}
			}
		}
	}
}
