/*
 * Test-account tools that edit a profile directly: currencies, experience, levels, cards, skills,
 * quests and campaign, crusade and arena progress. Every public method starts with Check, which
 * throws unless the environment marks the user as a test user. Most methods then change
 * env.Profile, call UpdateStats when a card changed, and notify quest actions. Some reset methods
 * skip that notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Balance;
using NetworkProtocol.Battle;
using NetworkProtocol.Campaign;
using NetworkProtocol.Cards;
using NetworkProtocol.Quests;

namespace NetworkProtocol
{
	public class LocalCheatService:CheatService.Iface
	{
		private readonly ILocalServicesEnvironment env;

		public LocalCheatService(ILocalServicesEnvironment env)
		{
			this.env = env;
		}

		/// <summary>
		/// Guard that every public method calls first; it throws for any user the environment does
		/// not mark as a test user.
		/// </summary>
		void Check()
		{
			if (!env.IsTestUser)
				throw new Exception("LocalCheatService can't apply for non test users");
		}

		public void AddExp(int amount)
		{
			Check();
			env.PlayerManager.AddExp(amount);
			env.QuestActions.OnProfileChange(env.Profile);
		}

		public void AddVipPoints(int amount)
		{
			Check();
			env.PlayerManager.AddHardCurrencyVipPoints(amount);
			env.QuestActions.OnProfileChange(env.Profile);
		}

		public void AddCardExp(int networkId, int amount)
		{
			Check();
			env.CardManager.AddExp(env.Profile.Deck.GetCard(networkId), amount);
			env.QuestActions.OnProfileChange(env.Profile);
		}

		public void AddSoulGem(string cardName, int amount)
		{
			Check();
			env.InventoryManager.AddSoulGem(Card.Get(cardName), amount);
			env.QuestActions.OnProfileChange(env.Profile);
		}

		public void AddItem(string itemName)
		{
			Check();
			env.InventoryManager.AddItem(Item.Get(itemName));
			env.QuestActions.OnProfileChange(env.Profile);
		}

		public void AddCoins(int amount)
		{
			Check();
			// Currency goes through MoneyManager.Earn with the reason "cheat", so it follows the
			// normal earning path.
			env.MoneyManager.Earn(amount, CurrencyType.Coins, "cheat", Statistics.Params("coinsAmount", amount.ToString()));
			env.QuestActions.OnProfileChange(env.Profile);
		}

		public void AddCrystals(int amount)
		{
			Check();
			env.MoneyManager.Earn(amount, CurrencyType.Crystals, "cheat", Statistics.Params("crystalAmount", amount.ToString()));
			env.QuestActions.OnProfileChange(env.Profile);
		}

		public void AddArenaCoins(int amount)
		{
			Check();
			env.MoneyManager.Earn(amount, CurrencyType.CoinsArena, "cheat", Statistics.Params("arenaCoinsAmount", amount.ToString()));
			env.QuestActions.OnProfileChange(env.Profile);
		}

		public void AddCrusadeCoins(int amount)
		{
			Check();
			env.MoneyManager.Earn(amount, CurrencyType.CoinsCrusade, "cheat", Statistics.Params("crusadeCoinsAmount", amount.ToString()));
			env.QuestActions.OnProfileChange(env.Profile);
		}

		public void AddEnegry(int amount)
		{
			Check();
			// Energy is changed on the profile value directly rather than through a manager.
			env.Profile.Energy.Value += amount;
			env.QuestActions.OnProfileChange(env.Profile);
		}

		public void SetSkillPoints(int amount)
		{
			Check();
			env.Profile.SkillPoints.Value = amount;
			env.QuestActions.OnProfileChange(env.Profile);
		}

		public void AddFriend(int amount)
		{
			Check();
			// Adds at most the cap, then wipes the counter if it goes past the cap. Example with a
			// cap of 5, 3 collected and amount 4: 3+4=7 > 5, so it resets to 0.
			env.Profile.SocialFriends.ExpBuff.Collected += Math.Min(amount, B.gameSettings.friends.maxExperienceBuffCount);
			if (env.Profile.SocialFriends.ExpBuff.Collected > B.gameSettings.friends.maxExperienceBuffCount)
				env.Profile.SocialFriends.ExpBuff.Collected = 0;
		}

		public void RemoveAccountLevel(int amount)
		{
			Check();
			// Applied only when the result stays at least 1; larger amounts are ignored.
			if (env.Profile.Level > amount)
				env.Profile.Level -= amount;
		}

		public void ResetVipLevel()
		{
			Check();
			env.Profile.VipStatus.Status = 0;
			env.Profile.VipStatus.HardCurrencyAmount = 0;
			env.Profile.VipStatus.FreeVipPointsAmount = 0;
		}

		public void RemoveCardLevel(int networkId, int amount)
		{
			Check();
			var c = env.Profile.Deck.GetCard(networkId);
			// When the level drops, Exp is set one point below requiredExperience.
			if (c.Level > amount)
			{
				c.Level -= amount;
				var max = c.requiredExperience;
				c.Exp = max - 1;
				c.UpdateStats();
				env.QuestActions.OnProfileChange(env.Profile);
			}
		}

		public void ChangeCardRarity(int networkId, int amount)
		{
			Check();
			var c = env.Profile.Deck.GetCard(networkId);
			// Applied only if rarity stays non-negative. Equipment is cleared as in a rank-up,
			// because it belongs to the old rarity.
			if (c.Rarity + amount >= 0)
			{
				c.Equipment = null;
				c.Rarity += amount;
				c.UpdateStats();
				env.QuestActions.OnProfileChange(env.Profile);
			}
		}

		public void RemoveCardStars(int networkId, int amount)
		{
			Check();
			var c = env.Profile.Deck.GetCard(networkId);
			if (c.Stars > amount)
			{
				c.Stars -= amount;
				c.UpdateStats();
				env.QuestActions.OnProfileChange(env.Profile);
			}
		}

		public void RemoveCardSkills(int networkId, string skillName)
		{
			Check();
			var card = env.Profile.Deck.GetCard(networkId);
			var index = card.GetSkillIndex(skillName);
			var skill = card.Skills[index];
			// Never lowers a skill below level 1.
			if (skill.Level > 1)
			{
				skill.Level--;
				card.UpdateStats();
				env.QuestActions.OnSkillLevelUp();
			}
		}

		public void ResetCrusade()
		{
			Check();
			env.Profile.Multiplayer.Crusade.ResetAttempts = 0;
		}

		public void ResetArena()
		{
			Check();
			env.Profile.Multiplayer.Arena.ResetAttempts = 0;
			env.Profile.Multiplayer.Arena.Timer.Consumed = 0;
			// Refills the arena attempts to the per-row maximum and restarts the timer.
			env.Profile.Multiplayer.Arena.Timer.Value = B.gameSettings.arena.maxAttempsInRow;
			env.Profile.Multiplayer.Arena.Timer.Timestamp = env.TrustedTime.ToUnixTimestamp();
		}

		public void OpenNextCampaignLevel(int mode)
		{
			Check();
			// Mode 0 selects the normal campaign; any other value selects the elite one. A
			// three-star win on the last reached level is applied to open the next level.
			var progress = mode != 0 ? env.Profile.EliteCampaign : env.Profile.Campaign;
			var mgr = env.CampaignManager;

			var battle = new CampaignBattle();
			battle.LevelDetail = progress.LastLevel.LevelRef;
			mgr.ApplyCampaignProgress(battle, BattleResultType.kWin3S);

			env.QuestActions.OnProfileChange(env.Profile);
		}

		public void OpenNextCrusadeLevel()
		{
			Check();
			// Next rival to defeat. Nothing happens when the travel is at its end or no rival
			// exists at that index.
			var index = env.Profile.Multiplayer.Crusade.LastPassedIndex + 1;
			if (index == B.gameSettings.crusade.travelOpponentsCount)
				return;
			if (index >= env.Profile.Multiplayer.Crusade.Rivals.Count)
				return;

			// With no previous squad, the first card that passes the crusade level filter, taken
			// from a copy of the deck, is recorded with its default state. If no card passes, the
			// method returns without changes.
			if (env.Profile.Multiplayer.Crusade.LastBattleSquad == null ||
			    env.Profile.Multiplayer.Crusade.LastBattleSquad.Count == 0)
			{
				var myDeck = env.Profile.Deck.Copy();
				myDeck.Cards.RemoveAll(c => c.Level < B.gameSettings.crusade.levelFilter);
				myDeck.SetDefaultStates();
				var cards = new List<Deck.Card>(myDeck.CardsWithStates);
				if (cards.Count == 0)
					return;
				env.Profile.Multiplayer.Crusade.LastBattleSquad = new List<int>();
				env.Profile.Multiplayer.Crusade.LastBattleSquad.Add(cards[0].instance.NetworkId);
				env.Profile.Multiplayer.Crusade.PlayerCardStates.Add(cards[0].state);
			}

			var deck = env.Profile.Multiplayer.Crusade.Rivals[index].BattleDeck;
			// The rival is marked defeated by giving every card in its deck 0 hp, adding a state
			// for each card that has none.
			foreach (var card in deck.Cards)
			{
				var i = deck.States.FindIndex(x => x.NetworkId == card.NetworkId);
				if (i != -1)
					deck.States[i].Hp = 0;
				else
					deck.States.Add(new CardState {NetworkId = card.NetworkId, Hp = 0, Mana = 0});
			}

			if (env.Profile.Multiplayer.Crusade.LastPassedIndex + 1 == B.gameSettings.crusade.travelOpponentsCount)
				env.Profile.Multiplayer.Crusade.IsFullyCompletedOnce = true;

			// Reports a crusade win so quest progress counts it.
			env.QuestActions.OnBattleFinish(new BattleResults {type = BattleType.kCrusade, win = true});
		}

		public void CompleteQuest(QuestInstance quest)
		{
			Check();
			// Matched by quest definition. A quest that is not in the profile is ignored;
			// otherwise it is completed and its reward claimed.
			var q = env.Profile.Quests.Quests.Find(p => p.quest == quest.quest);
			if (q == null) return;
			q.State = QuestState.Completed;
			env.QuestManager.ClaimQuestReward(q);
			env.QuestActions.OnProfileChange(env.Profile);
		}

		public void ResetExperienceBuff()
		{
			Check();
			env.Profile.SocialFriends.ExpBuff = new SocialFriendsExperienceBuff();
		}
	}
}
