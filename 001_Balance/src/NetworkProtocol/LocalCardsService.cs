/*
 * Carries out card operations against the profile held by the injected environment: creating a
 * card from soul gems, fitting equipment, evolving stars, raising rarity, upgrading skills and
 * refilling skill points. Each method finds the card in the profile's deck, pays costs through the
 * inventory, money or skill-point managers, changes the card and then calls UpdateStats so its
 * derived stats follow the change. Costs come from the static balance settings under B, indexed by
 * stars, rarity or skill index. Most methods end by notifying quest actions so quest tracking sees
 * the changed profile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Balance;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;

namespace NetworkProtocol
{
	public class LocalCardsService : CardsService.Iface
	{
		/// <summary>
		/// Source of the profile and of every manager these methods call; all state changes go
		/// through it.
		/// </summary>
		private readonly ILocalServicesEnvironment env;

		public LocalCardsService(ILocalServicesEnvironment env)
		{
			this.env = env;
		}

		public void CreateCard(string cardName)
		{
			var card = Card.Get(cardName);
			// Takes the first inventory entry holding a soul gem for this card; the number of gems
			// consumed depends on the card's base stars.
			var soulGem = env.Profile.Inventory.Items.Find(ii => (ii.item is SoulGemItem) && ((SoulGemItem) ii.item).card == card);
			env.InventoryManager.ConsumeItem(soulGem, B.gameSettings.itemSettings.GetSoulGemsForCreateHero(card.baseStars));

			// Soul gems are always consumed, but gold is skipped while tutorial free summons
			// remain: with 2 left, the counter drops to 1 and no coins are spent.
			if (env.Profile.Tutorials.FreeSummonAttemps > 0)
				env.Profile.Tutorials.FreeSummonAttemps--;
			else
				env.MoneyManager.Spend(B.gameSettings.itemSettings.GetGoldForCreateHero(card.baseStars), CurrencyType.Coins, "CreateCard", Statistics.Params("card", card.name));

			env.CardManager.AddCard(card);
		}

		public void ApplyEquipment(int networkId, int index)
		{
			var card = env.Profile.Deck.Cards.Find(c => c.NetworkId == networkId);
			// The index picks the slot in the card's required equipment list and is also stored as
			// the new instance's Position.
			var itemName = card.requiredEquipment.items[index].name;
			var item = env.Profile.Inventory[itemName];
			var equipment = (EquipmentItem) item.item;

			if (card.Level < equipment.minLevel)
				throw new Exception("[ApplyEquipment] max level");

			// The card is passed along with the item, unlike the other ConsumeItem calls in this
			// file.
			env.InventoryManager.ConsumeItem(item, 1, card);

			// The list may be null, because ImproveCard and ChangeCardRarity clear it, so it is
			// created on first use.
			if (card.Equipment == null)
				card.Equipment = new List<EquipmentInstance>();

			var instance = new EquipmentInstance();
			instance.Position = index;
			instance.ItemRef = (BalanceRef) equipment;
			card.Equipment.Add(instance);

			card.UpdateStats();
			env.QuestActions.OnProfileChange(env.Profile);
		}

		public void EvolveCard(int networkId)
		{
			var ci = env.Profile.Deck.GetCard(networkId);
			var soulGem = env.Profile.Inventory.Items.Find(ii => ii.item is SoulGemItem && ((SoulGemItem) ii.item).card == ci.card);

			// Both costs are indexed by the stars held before the increment: a 3-star card pays
			// entry [3] and then becomes 4-star.
			env.InventoryManager.ConsumeItem(soulGem, B.gameSettings.itemSettings.soulGemsForEvolveHeroByStars[ci.Stars]);
			env.MoneyManager.Spend(B.gameSettings.itemSettings.goldForEvolveHeroByStars[ci.Stars], CurrencyType.Coins, "EvolveCard", Statistics.Params("card", ci.card.name));

			ci.Stars++;
			ci.UpdateStats();
			env.QuestActions.OnProfileChange(env.Profile);

			Statistics.GameProgress.CardEvolve(ci.card.name, ci.Stars);
		}

		public void ImproveCard(int networkId)
		{
			var card = env.Profile.Deck.GetCard(networkId);
			if (!card.canImproved)
				throw new Exception("[ImproveCard] not enough items");

			// Before equipment is dropped, each enhanced item gives back part of its saturation as
			// enhance items; items at enhance level 0 give nothing.
			foreach (var equipment in card.Equipment)
			{
				if (equipment.EnhanceLevel == 0)
					continue;

				// Rarity enum values start at 1, hence the -1 array index. Example: 1000 full
				// points at a 0.5 rate gives 500 to refund.
				var saturation = (int) (equipment.FullSaturationPoints*B.itemSettings.restoreSaturationPercentByRarity[(int) equipment.item.rarity - 1]);
				foreach (var used in GetItemsRequiredToRestoreSaturation(saturation))
					env.InventoryManager.AddItem(used);
			}

			// Rank-up removes all fitted equipment; ApplyEquipment rebuilds the list for the new
			// rank.
			card.Equipment = null;
			card.Rarity++;
			// Skill i is unlocked to level 1 once rarity reaches unlockSkillAtRarity[i]; the loop
			// stops at whichever is shorter, the settings array or the card's skills.
			for (var i = 0; i < B.cardSettings.unlockSkillAtRarity.Length; i++)
			{
				if (i >= card.Skills.Count) break;
				var unlockAtRarity = B.cardSettings.unlockSkillAtRarity[i];
				if (card.Skills[i].Level == 0 && card.Rarity >= unlockAtRarity)
					card.Skills[i].Level = 1;
			}
			card.UpdateStats();

			env.QuestActions.OnProfileChange(env.Profile);

			// Recomputes what equipment the card now needs, since its rarity changed.
			env.InventoryManager.UpdateCardRequirements(card);

			Statistics.GameProgress.CardRankUp(card.card.name, card.Rarity);
		}

		/// <summary>
		/// Greedy split: items are sorted by saturation, largest first, the largest is taken while
		/// it still fits, and it is dropped once it does not. Example with items of 100 and 30 for
		/// 250: takes 100 and 100 (50 left), drops 100, takes 30 (20 left), drops 30. The result is
		/// 100, 100, 30, and the remaining 20 is not returned.
		/// </summary>
		static List<EnhanceItem> GetItemsRequiredToRestoreSaturation(int saturation)
		{
			var result = new List<EnhanceItem>();
			var list = Item.GetAll<EnhanceItem>().ToList();
			list.Sort((x, y) => y.saturation - x.saturation);
			while (list.Count > 0)
			{
				if (saturation - list[0].saturation < 0)
					list.RemoveAt(0);
				else
				{
					saturation -= list[0].saturation;
					result.Add(list[0]);
				}
			}
			return result;
		}

		public void UpgradeSkill(int networkId, string skillName)
		{
			// The skill point is spent before the card lookup and before the level check below.
			env.SkillPointsManager.Use(1);
			var card = env.Profile.Deck.GetCard(networkId);
			var index = card.GetSkillIndex(skillName);
			var levelCap = B.cardSettings.skillLevelCap[index];
			var skill = card.Skills[index];

			// With card level 10 and a cap of 2, skill level 8 throws and skill level 7 may be
			// raised to 8.
			if (skill.Level + levelCap >= card.Level) throw new Exception("Can't upgrade skill, level maxed");

			// Free tutorial skill points replace the coin price; the price depends on the skill
			// index and its current level.
			if (env.Profile.Tutorials.FreeSkillPoints <= 0)
				env.MoneyManager.Spend(B.cardSettings.GetSkillUpgradePrice(index, skill.Level), CurrencyType.Coins, "SkillUp", Statistics.Params("card", card.card.name, "skill", skill.skill.name, "skillIndex", index.ToString()));
			else
				env.Profile.Tutorials.FreeSkillPoints--;

			skill.Level++;
			card.UpdateStats();
			env.QuestActions.OnSkillLevelUp();
		}

		public void ResetSkillPoints()
		{
			// The number of resets allowed comes from the player's VIP status entry; each reset
			// costs crystals and counts one attempt.
			if (env.Profile.SkillPoints.ResetAttempts >= B.gameSettings.vip[env.Profile.VipStatus.Status].resetSkillPointsTimes)
				throw new Exception(("[ResetSkillPoins] low vip status"));

			env.MoneyManager.Spend(B.gameSettings.vip.resetSkillPointsPrice, CurrencyType.Crystals, "ResetSkillPoints");
			env.Profile.SkillPoints.ResetAttempts += 1;
			// Refills to the manager's maximum and restarts the regeneration timer from trusted
			// time.
			env.Profile.SkillPoints.Value = env.SkillPointsManager.MaxValue;
			env.Profile.SkillPoints.Timestamp = env.TrustedTime.ToUnixTimestamp();
			env.Profile.SkillPoints.IsFullyUsedBefore = false;
		}
	}
}
