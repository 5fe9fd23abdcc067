/*
 * Builds battles against the player profile held in env and records how they end. Each start
 * method fills a BattleInfo with a type, the request as Source and a generated context, then
 * stores battleInfo.Copy() as env.Profile.CurrentBattle. Every context generator reads
 * env.Profile.CurrentRandomSeed and then advances it by one. Campaign starts also spend energy,
 * and tickets for auto battles. Results arrive through FinishManualBattle and FinishAutoBattle; a
 * campaign or challenge win with waves left advances the stored context instead of setting a
 * result. When env.IsServer is set, qualifying manual wins are re-simulated with BattleSimulator,
 * and arena battles are simulated on the spot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Balance;
using NetworkProtocol;
using NetworkProtocol.Battle;
using NetworkProtocol.Campaign;
using NetworkProtocol.ServerMessages;
using NetworkProtocol.Tutorials;
using NetworkProtocol.Cards;
using NetworkProtocol.Challenges;
using UnityEngine;
using NetworkProtocol.Inventory;
using NetworkProtocol.Server;

namespace NetworkProtocol
{
	/// <summary>
	/// All battle state lives in env.Profile.CurrentBattle, so a start call must come before any
	/// finish call that reads it.
	/// </summary>
	public class LocalBattleService : ManagerBase, BattleService.Iface
	{
		public LocalBattleService(ILocalServicesEnvironment env) : base(env) { }
		
		/// <summary>
		/// The campaign's LastBattleSquad is replaced with the network ids of every card in the
		/// test player deck, in deck order.
		/// </summary>
		public void StartTestBattle(Battle.TestBattle testBattle) {
			env.Profile.Campaign.LastBattleSquad = new List<int>();
			foreach(NetworkProtocol.Cards.CardInstance card in testBattle.PlayerDeck.Cards) {
				env.Profile.Campaign.LastBattleSquad.Add(card.NetworkId);
			}
			
			var battleInfo = new BattleInfo();
			
			battleInfo.Type = BattleType.kTest;
			battleInfo.Source = testBattle;
			battleInfo.Context = GenerateTestBattleContext(testBattle);

			env.Profile.CurrentBattle = battleInfo.Copy();
		}
		
		private TestBattleContext GenerateTestBattleContext(Battle.TestBattle testBattle) {
			var testBattleContext = new TestBattleContext();
			
			testBattleContext.PlayerDeck = testBattle.PlayerDeck;
			testBattleContext.EnemyDeck = testBattle.EnemyDeck;
			// A nonzero TestRandomSeed pins the battle. Zero takes the profile seed and advances
			// it, so an unseeded test with profile seed 41 runs on 41 and leaves 42.
			if (testBattle.TestRandomSeed != 0) {
				testBattleContext.RandomSeed = testBattle.TestRandomSeed;
			} else {
				testBattleContext.RandomSeed = env.Profile.CurrentRandomSeed;
				env.Profile.CurrentRandomSeed += 1;
			}
			return testBattleContext;
		}

		public void StartCampaignBattle(CampaignBattle campaignBattle) {
			var battleInfo = new BattleInfo();

			battleInfo.Type = BattleType.kCampaign;
			battleInfo.Source = campaignBattle;
			// Context generation spends energy and tickets and can throw; CurrentBattle is only
			// replaced after it returns, so on a throw it keeps its previous value.
			battleInfo.Context = GenerateCampaignBattleContext(campaignBattle);

			// only if we simulate normal battle we can set LastBattleSquad
			if (!campaignBattle.AutoBattle)
				env.Profile.Campaign.LastBattleSquad = campaignBattle.PlayerSquad;
				
			env.Profile.CurrentBattle = battleInfo.Copy();
		}

		/// <summary>
		/// Starts the battle and marks it won at once with a BattleResult that holds only kWin. No
		/// simulation runs, and the result is written directly rather than through FinishBattle.
		/// </summary>
		public void PerformCampaignTicketBattle(CampaignBattle campaignBattle)
		{
			StartCampaignBattle(campaignBattle);
			
			var manualBattle = new ManualBattle();
			manualBattle.Result = new BattleResult();
			manualBattle.Result.ResultCode = BattleResultCode.kWin;
			
			env.Profile.CurrentBattle.Result = manualBattle.Result;
		}

		/// <summary>
		/// Splits coins evenly over every card in all decks, gives the remainder to the last card,
		/// then adds each reward item to an entry picked by drop.RandomChoice(rnd). With 100 coins
		/// and 3 cards the entries get 33, 33 and 34. At least one card is needed, since the
		/// integer division by cardsCount throws when it is zero.
		/// </summary>
		private List<CardDrop> GenerateCardDrop(List<Deck> decks, List<ItemInstance> rewards, System.Random rnd, int coins)
		{
			var drop = new List<CardDrop>();
			
			var cardsCount = 0;
			foreach (var deck in decks)
				cardsCount += deck.Cards.Count;
				
			var coinsPerCard = coins / cardsCount;
			var remainingCoins = coins - coinsPerCard * cardsCount;
			
			var cardIdx = 0;
			foreach (var deck in decks)
			{			
				foreach (var card in deck.Cards)
				{
					var entry = new CardDrop();
					entry.Rewards = new List<ItemInstance>();
					var coinsValue = coinsPerCard;
					// Only the last card of the last deck receives the division remainder.
					if (cardIdx + 1 == cardsCount)
						coinsValue += remainingCoins;

					// A zero share adds no coin reward. Challenges pass 0 coins, so their entries
					// carry only item rewards.
					if (coinsValue != 0)
					{
						var coinsReward = new ItemInstance();
						coinsReward.ItemRef = CommonItems.Coins; 
						coinsReward.Amount = coinsValue;
						entry.Rewards.Add(coinsReward);
					}
					
					entry.CardId = card.NetworkId;

					drop.Add(entry);
					
					cardIdx++;
				}
			}
			
			// The caller's rnd is shared, so these picks depend on the seed and on every earlier
			// draw from it.
			foreach (var it in rewards)
				drop.RandomChoice(rnd).Rewards.Add(it);
			
			return drop;
		}

		/// <summary>
		/// Splits the level's experience greedily into ExperienceItem rewards, largest exp first.
		/// With 250 exp and items worth 100 and 30: two 100s leave 50, one 30 leaves 20. The
		/// smallest item is visited last, and 20 &gt;= 30/2 = 15, so the 30 count rises to two.
		/// </summary>
		private IList<ItemInstance> GenerateRewardsForAutoBattle(CampaignBattle campaignBattle)
		{
			var rewards = new List<ItemInstance>();
			
			var exp = B.gameSettings.campaign.GetExpirience(campaignBattle.LevelDetail);
			var realExp = 0;
			ExperienceItem lastItem = null;
			foreach (var item in Balance.BalanceObject<Balance.Item>.GetAll<ExperienceItem>().OrderByDescending(x=>x.exp))
			{
				lastItem = item;
				var c = lastItem.exp;
				var amount = exp/c;
				exp-=amount*c;
				realExp+=amount*c;
				if (amount > 0)
					rewards.Add(new ItemInstance{
						item = item,
						Amount = amount
					});
			}

			// Rounds the leftover up by one of the smallest item when it reaches half that item's
			// exp. Integer division is used, so an item worth 31 needs 15.
			if (lastItem != null)
				if (exp >= lastItem.exp/2)
				{
					var index = rewards.FindIndex(x=> x.item == lastItem);
					if (index!=-1)
						rewards[index].Amount+=1;
					else rewards.Add(new ItemInstance{
						item = lastItem,
						Amount = 1
					});
				}
				
			
			return rewards;
		}
		
		/// <summary>
		/// Server mode turns on manual battle validation and immediate arena simulation.
		/// </summary>
		private bool ShouldPerformAutoBattle {
			get { return env.IsServer; }
		}
		private CampaignBattleContext GenerateCampaignBattleContext(CampaignBattle campaignBattle) {
			var level = campaignBattle.LevelDetail;
			
			var stageLevel = env.Profile.GetCampaignLevel(level);
			// A level with no stars yet counts as a first clear and gets the fixed reward list
			// instead of random rolls.
			var isFirst = stageLevel.Stars == 0;
			
			var energyPrice = level.stageRef.GetStartEnergyPrice(level.Mode);
				
			// Energy is spent and logged before any other check, including the ticket check below.
			env.EnergyManager.Use(energyPrice);
			{
				var measureResource = StatisticsMessageType.kSinkSoft;
				var unmeasurableCost = new Currency { Type = CurrencyType.Energy, Free = energyPrice };
				LogStatisticMessage(measureResource, unmeasurableCost, "StartLevel", null);
			}
			
			// Auto battles take autoBattleTicketsPrice tickets from the inventory entry and log
			// the spend. A balance below zero afterwards throws.
			if (campaignBattle.AutoBattle)
			{
				var item = env.Profile.Inventory[CommonItems.Ticket];
				item.Amount -=  B.gameSettings.campaign.autoBattleTicketsPrice;
				{
					var measureResource = StatisticsMessageType.kSinkSoft;
					var unmeasurableCost = new Currency { Type = CurrencyType.Tickets, Free = B.gameSettings.campaign.autoBattleTicketsPrice };
					
					LogStatisticMessage(measureResource, unmeasurableCost, "UseTickets", null);
				}
				if (item.Amount < 0)
					throw new Exception("Incorrect tickets amount");
			}

			var context = new CampaignBattleContext();

			// One profile seed per battle start; wave transitions take further seeds.
			context.RandomSeed = env.Profile.CurrentRandomSeed;
			env.Profile.CurrentRandomSeed += 1;
			
			// Auto battles get no player deck; manual ones build it from the squad ids with null
			// states.
			if (!campaignBattle.AutoBattle)
			{
				context.PlayerDeck = new Deck();
				context.PlayerDeck.Cards = new List<CardInstance>();
				foreach (var cardNetworkId in campaignBattle.PlayerSquad)
					context.PlayerDeck.AddCard(env.Profile.Deck.GetCardInstance(cardNetworkId), null);
			}
			context.WaveEnemyDecks = level.campaignLevel.GenerateWavesDecks(generatedNetworkIdStart: 1000000, networkIdOffset: 1000);
			
			List<RewardProbability> additionalRewardProbabilities = null;
				
			// Elite levels add a soul gem roll, with the level's amount and probability, to the
			// random reward generation.
			var eliteCampaignLevel = campaignBattle.LevelDetail.campaignLevel as EliteCampaignLevel;
			if (eliteCampaignLevel != null)
			{
				additionalRewardProbabilities = new List<RewardProbability>();
				additionalRewardProbabilities.Add(new RewardProbability {
					item = new ItemStack {
						item = eliteCampaignLevel.soulGem,
						amount = eliteCampaignLevel.soulAmount
					},
					probability = eliteCampaignLevel.soulProbability
				});
			}
			
			// Seeding rnd with the stored context seed makes every reward roll below repeatable
			// from that seed.
			var rnd = new System.Random(context.RandomSeed);
			// First clears convert the whole reward table with dropCoeff. Later clears roll it
			// with rnd, plus any elite soul gem chance.
			var rewards = isFirst ?
				level.campaignLevel.rewardTable.rewards.ConvertRewardsToItems(B.gameSettings.campaign.dropCoeff) :
				level.campaignLevel.rewardTable.GenerateRewards(rnd, env.Profile, B.gameSettings.campaign.dropCoeff, additionalRewardProbabilities);
				
			// Level bonus rewards use the next global level, GlobalLevel + 1.
			rewards.AddRange(B.gameSettings.map.levelBonus.GenerateBonusRewards(rnd, level.GlobalLevel + 1));
			
			if (campaignBattle.AutoBattle)
				rewards.AddRange(GenerateRewardsForAutoBattle(campaignBattle));

			// The fixed first-clear list does not include the elite roll, so the soul gems are
			// granted outright here.
			if (isFirst && eliteCampaignLevel != null)
				rewards.Add(new ItemInstance {
					item = eliteCampaignLevel.soulGem,
					Amount = eliteCampaignLevel.soulAmount
				});
			
			// Table coins are scaled by the VIP multiplier and truncated by the cast: 101 coins at
			// 1.5 give 151.
			var coins = (int)(level.campaignLevel.rewardTable.coins * B.gameSettings.vip[env.Profile.VipStatus].campaignCoinsMultiplier);
			
			// Auto battles put every reward, coins included, into one CardDrop with no card id.
			// Manual battles spread them over the enemy wave cards.
			if (campaignBattle.AutoBattle)
			{
				rewards.Add(new ItemInstance { item = CommonItems.Coins, Amount = coins });
				context.Rewards = new List<CardDrop>();
				context.Rewards.Add(new CardDrop { Rewards = rewards });
			}
			else
				context.Rewards = GenerateCardDrop(context.WaveEnemyDecks, rewards, rnd, coins);
			
			return context;
		}
		
		
		 
		/// <summary>
		/// Returns true when the battle goes on to another wave. It returns false after storing the
		/// result, on a loss or after the last wave. CurrentBattle must hold a campaign context.
		/// </summary>
		private bool UpdateCampaignBattleContext(BattleResult battleResult) {
			if (battleResult.ResultCode != BattleResultCode.kWin) {
				env.Profile.CurrentBattle.Result = battleResult;
				return false;
			}
			
			env.Profile.CurrentBattle.AutoUseSkill = battleResult.AutoUseSkill;
			
			var context = env.Profile.CurrentBattle.Context.CampaignContext;
			
			// With 3 waves, CurrentWave 0 or 1 continues and 2 finishes.
			if (context.CurrentWave < context.WaveEnemyDecks.Count - 1) {
				// Carries the player's card states into the next wave by network id; states for
				// cards not in PlayerDeck are skipped.
				foreach (var state in battleResult.AllCardStates) {
					var idx = context.PlayerDeck.States.FindIndex(s => s.NetworkId == state.NetworkId);
					// we ignore tutorial battle
					if (idx == -1)
						continue;
					context.PlayerDeck.States[idx] = state;
				}
				
				context.CurrentWave += 1;
				// Each new wave draws a fresh seed from the profile.
				context.RandomSeed = env.Profile.CurrentRandomSeed;
				env.Profile.CurrentRandomSeed += 1;
				// Collected coins and loot are overwritten with the battle result's totals,
				// whereas challenges add them up from the card drops.
				context.CollectedCoins = battleResult.CoinsReward;
				context.CollectedLoot = battleResult.LootCount;
				return true;
			} else {
				env.Profile.CurrentBattle.Result = battleResult;
				return false;
			}
		}

		/// <summary>
		/// Runs a whole arena battle: checks attempts, builds the context from the chosen rival,
		/// stores it, and on the server simulates it at once.
		/// </summary>
		public void PerformArenaAutoBattle(ArenaBattle arenaBattle) {
			// Needs both an available attempt and a nonzero AttemptsLeft, otherwise throws before
			// any state changes.
			if (!env.Profile.Multiplayer.Arena.IsAttemptAvailable || env.Profile.Multiplayer.Arena.AttemptsLeft == 0)
				throw new Exception("[ApplyArenaBattle] max attemps");

			// One arena time unit is used before the rivals message is read.
			env.ArenaTimeManager.Use(1);
			var battleInfo = new BattleInfo();
			battleInfo.Type = BattleType.kArena;
			battleInfo.Source = arenaBattle;
			// The rivals message is fetched by id, then every ArenaRivalsClientMessage is removed,
			// so a later battle needs a new rivals message.
			var rivals = env.ClientMessageBox.GetAndRemove<NetworkProtocol.Server.ArenaRivalsClientMessage>(arenaBattle.ArenaRivalsMessageId).m;
			env.ClientMessageBox.RemoveAll<ArenaRivalsClientMessage>();
			// RivalIdx indexes the rivals list directly; an out-of-range index throws.
			var rival = rivals.Rivals[arenaBattle.RivalIdx];
			battleInfo.Context = GenerateArenaBattleContext(arenaBattle, rival);
			env.Profile.CurrentBattle = battleInfo.Copy();
			env.Profile.Multiplayer.Arena.LastBattleSquad = arenaBattle.PlayerSquad;

			// Only the server simulates here; a client finishes the battle later through
			// FinishAutoBattle.
			if (ShouldPerformAutoBattle) {
				byte[] buffer;
				// The serialized CurrentBattle is logged as base64 when serialization succeeds.
				if (Thrift.Unity.Transport.TSerializer.Write(env.Profile.CurrentBattle, out buffer))
				{
					LogModule<LogModuleConfigs.Services>.i(buffer.ToBase64String());
				}
				// The result is stored before the quest, statistics and server message steps,
				// which all read it.
				var battleResult = PerformAutoBattle(env.Profile.CurrentBattle);
				FinishBattle(battleResult);
				env.QuestActions.OnBattleFinish(
					new BattleResults 
					{
						type = BattleType.kArena,
						win = battleResult.ResultCode == BattleResultCode.kWin
					}
				);
				// Builds comma-separated AccessName lists with a trailing comma, such as "a,b,".
				if(env.Profile.CurrentBattle.Context.ArenaBattleContext!=null)
				{
					var playerTeam = "";
				
					foreach(var card in  env.Profile.CurrentBattle.Context.ArenaBattleContext.PlayerDeck.Cards)
						playerTeam += card.card.AccessName + ",";
					
					
					var opponentTeam = "";
				
					foreach(var card in env.Profile.CurrentBattle.Context.ArenaBattleContext.EnemyDeck.Cards)
						opponentTeam += card.card.AccessName + ",";
				
					
					var additionalInfo = new Dictionary<string,string>{
						{"playerDeck", playerTeam},
						{"enemyDeck", opponentTeam},
						{"result", battleResult.ResultCode.ToString()}
					};
				
					var measureResource = StatisticsMessageType.kSinkMedium;
					var unmeasurableCost = new Currency { Type = CurrencyType.Coins };
					LogStatisticMessage(measureResource, unmeasurableCost, "ArenaBattle", additionalInfo);
				}
				// Reports the opponent's uuid and rank, a replay holding the finished
				// CurrentBattle, and whether it was a win.
				env.ServerMessageBox.Add(
					new PerformedArenaBattleServerMessage {
						OpponentUuid = rival.PlayerInfo.Uuid,
						OpponentPlace = rival.Rank,
						BattleReplay = new BattleReplay {
							BattleInfo = env.Profile.CurrentBattle
						},
						Win = env.Profile.CurrentBattle.Result.ResultCode == BattleResultCode.kWin
					});
			}
		}

		/// <summary>
		/// Player cards come from the squad with null states. The enemy deck is the rival's
		/// BattleDeck renumbered in place, so three enemy cards get ids 1000000, 1000001 and
		/// 1000002 on both instance and state.
		/// </summary>
		private ArenaBattleContext GenerateArenaBattleContext(ArenaBattle arenaBattle, NetworkProtocol.Rivals.ArenaRival rival) {
			var context = new ArenaBattleContext();

			context.PlayerDeck = new Deck();
			context.PlayerDeck.Cards = new List<CardInstance>();

			foreach (var cardNetworkId in arenaBattle.PlayerSquad)
				context.PlayerDeck.AddCard(env.Profile.Deck.GetCardInstance(cardNetworkId), null);

			context.EnemyDeck = rival.BattleDeck;
			int idSeed = 1000000;
			foreach (var card in context.EnemyDeck.CardsWithStates) {
				card.instance.NetworkId = idSeed;
				card.state.NetworkId = idSeed;
				idSeed++;
			}

			context.RandomSeed = env.Profile.CurrentRandomSeed;
			env.Profile.CurrentRandomSeed += 1;
			// This profile attacks and the rival's player info defends.
			context.Attacker = new PublicPlayerInfo {
				Info = env.Profile.PlayerInfo,
				Level = env.Profile.Level
			};
			context.Defender = rival.PlayerInfo;
			return context;
		}

		public void StartCrusadeBattle(CrusadeBattle crusadeBattle) {
			var battleInfo = new BattleInfo();
			battleInfo.Type = BattleType.kCrusade;
			battleInfo.Source = crusadeBattle;
			battleInfo.Context = GenerateCrusadeBattleContext(crusadeBattle);
			env.Profile.Multiplayer.Crusade.LastBattleSquad = crusadeBattle.PlayerSquad;
			env.Profile.CurrentBattle = battleInfo.Copy();
		}

		/// <summary>
		/// Starts from a copy of the profile deck with default states, overlays saved crusade
		/// states when present, and clamps player HP to between 0 and maxHp.
		/// </summary>
		private CrusadeBattleContext GenerateCrusadeBattleContext(CrusadeBattle crusadeBattle) {
			var context = new CrusadeBattleContext();
			var deck = env.Profile.Deck.Copy();
			deck.SetDefaultStates();
			if (env.Profile.Multiplayer.Crusade.PlayerCardStates != null)
				deck.ApplyStates(env.Profile.Multiplayer.Crusade.PlayerCardStates);
			context.PlayerDeck = new Deck();
			context.PlayerDeck.Cards = new List<CardInstance>();

			foreach (var networkId in crusadeBattle.PlayerSquad)
			{
				var card = deck.GetCardInstance(networkId);
				var state = deck.GetCardState(networkId, true);
				// A saved hp of 120 on a card with maxHp 100 enters the battle with 100; a
				// negative hp becomes 0.
				state.Hp = Mathf.Clamp(state.Hp,0,card.stats.maxHp); 
				context.PlayerDeck.AddCard(card, state);
			}

			var rival = env.Profile.Multiplayer.Crusade.Rivals[crusadeBattle.RivalIdx];
			context.HardMode = env.Profile.Multiplayer.Crusade.HardMode;
			int idSeed = 1000000;
			// The stored rival's cards are renumbered in place from 1000000 before copying, so
			// repeated starts give the same ids.
			foreach (var card in rival.BattleDeck.Cards) {
				var state = rival.BattleDeck.GetCardState(card.NetworkId, true);
				card.NetworkId = idSeed;
				state.NetworkId = idSeed;
				idSeed++;
			}

			// The enemy deck is a copy of the renumbered rival deck; only cards that have a state
			// get their HP clamped.
			context.EnemyDeck = rival.BattleDeck.Copy();
			foreach (var card in context.EnemyDeck.CardsWithStates) {
				if (card.state != null)
					card.state.Hp = Mathf.Clamp(card.state.Hp, 0, card.instance.stats.maxHp);
			}
			context.RandomSeed = env.Profile.CurrentRandomSeed;
			env.Profile.CurrentRandomSeed += 1;
			
			return context;
		}

		public void StartChallengeBattle(ChallengeBattle challengeBattle) {
			var battleInfo = new BattleInfo();
			
			battleInfo.Type = BattleType.kChallenge;
			battleInfo.Source = challengeBattle;
			battleInfo.Context = GenerateChallengeBattleContext(challengeBattle);
			
			env.Profile.CurrentBattle = battleInfo.Copy();
		}

		private ChallengeBattleContext GenerateChallengeBattleContext(ChallengeBattle challengeBattle) {
			// The challenge is looked up by name and the level by index; an unknown name or level
			// index fails here.
			var challenge = B.gameSettings.challenges.Find(x => x.name == challengeBattle.Name);
			var level = challenge.levels[challengeBattle.Level];
			var context = new ChallengeBattleContext();
			context.RandomSeed = env.Profile.CurrentRandomSeed;
			env.Profile.CurrentRandomSeed += 1;

			// The squad is saved on the profile's challenge entry with the same name.
			env.Profile.Challenges.Challenges.Find(ch => ch.Name == challengeBattle.Name).LastBattleSquad = challengeBattle.PlayerSquad;
			context.PlayerDeck = new Deck();
			context.PlayerDeck.Cards = new List<CardInstance>();

			foreach (var cardNetworkId in challengeBattle.PlayerSquad)
				context.PlayerDeck.AddCard(env.Profile.Deck.GetCardInstance(cardNetworkId), null);

			// The first wave decides the mode. Finite waves get generated decks and per-card drops
			// with zero coins. Infinite waves store only the generator name, with no decks or
			// rewards.
			if (!level.waves.First().infiniteCards) {
				context.WaveEnemyDecks = level.GenerateWavesDecks(generatedNetworkIdStart: 1000000, networkIdOffset: 1000);
				var rnd = new System.Random(context.RandomSeed);
				context.Rewards = GenerateCardDrop(context.WaveEnemyDecks,
					level.rewardTable.GenerateRewards(rnd, env.Profile, challenge.dropCoeff, null),
					rnd, 0);
			} else {
				context.WavesGeneratorName = level.waves.First().cardWavesGenerator.name;
			}

			return context;
		}

		  
		/// <summary>
		/// Follows the campaign update, but infinite battles finish at once. Coins and loot
		/// accumulate from the drops of cards listed in AllCardsDamage: an entry with 30 coins and
		/// 2 items adds 30 and 2.
		/// </summary>
		private bool UpdateCallengeBattleContext(BattleResult battleResult) {
			
			if (env.Profile.CurrentBattle.IsInfiniteBattle) {
				env.Profile.CurrentBattle.Result = battleResult;
				return false;
			}
			 
			if (battleResult.ResultCode != BattleResultCode.kWin) {
				env.Profile.CurrentBattle.Result = battleResult;
				return false;
			}
			env.Profile.CurrentBattle.AutoUseSkill = battleResult.AutoUseSkill;
			var context = env.Profile.CurrentBattle.Context.ChallengeBattleContext;
			
			if (context.CurrentWave < context.WaveEnemyDecks.Count - 1) {
				foreach (var state in battleResult.AllCardStates) {
					var idx = context.PlayerDeck.States.FindIndex(s => s.NetworkId == state.NetworkId);
					// we ignore tutorial battle
					if (idx == -1)
						continue;
					context.PlayerDeck.States[idx] = state;
				}
				
				context.CurrentWave += 1;
				context.RandomSeed = env.Profile.CurrentRandomSeed;
				env.Profile.CurrentRandomSeed += 1;

				foreach (var reward in context.Rewards) {
					if (battleResult.AllCardsDamage.ContainsKey(reward.CardId)) {
						foreach(var drop in reward.Rewards)
						{
							if(drop.item==CommonItems.Coins)
								context.CollectedCoins+=drop.Amount;
							else context.CollectedLoot+=drop.Amount;
						}
					}
				}
				return true;
			} else {
				env.Profile.CurrentBattle.Result = battleResult;
				return false;
			}
		}
		
		/// <summary>
		/// On the server, qualifying battles are re-simulated on a copy of CurrentBattle before any
		/// state changes, and a mismatch throws. Then a campaign or challenge may advance a wave;
		/// otherwise the result is stored.
		/// </summary>
		public void FinishManualBattle(ManualBattle manualBattle) {
			if (ShouldPerformAutoBattle && IsNeedBattleValidation(env.Profile.CurrentBattle, manualBattle))
				ValidateManualBattle(env.Profile.CurrentBattle.Copy(), manualBattle);

			switch (env.Profile.CurrentBattle.Type) {
				case BattleType.kCampaign:
					if (UpdateCampaignBattleContext(manualBattle.Result))
						return;
					break;
						 
				case BattleType.kChallenge:
					if (UpdateCallengeBattleContext(manualBattle.Result))
						return;
					break;
			}
			
			FinishBattle(manualBattle.Result);
		}
		
		/// <summary>
		/// Validation needs the runtime setting and a missing or winning result. Campaigns validate
		/// only first clears, a missing level or zero stars. Challenges validate only while the
		/// timer shows nothing consumed. Other types always validate.
		/// </summary>
		private bool IsNeedBattleValidation(BattleInfo battleInfo, ManualBattle manualBattle) {
			if (!RuntimeSettings.Instance.BattleValidationEnadbled)
				return false;
			
			if (manualBattle.Result != null && manualBattle.Result.ResultCode != BattleResultCode.kWin)
				return false;
			
			if (battleInfo.Source.CampaignBattle != null) {
				var stageLevel = env.Profile.GetCampaignLevel(battleInfo.Source.CampaignBattle.LevelDetail);
				return stageLevel.NotFouned || stageLevel.Stars == 0;
			}
			
			if (battleInfo.Source.ChallengeBattle != null)
				return env.ChallengesManager[battleInfo.Source.ChallengeBattle.Name].Timer.Consumed == 0;

			return true;
		}
		
		/// <summary>
		/// On the server the arena result was already stored by PerformArenaAutoBattle, so the
		/// reported one must match it. A client needs an empty result, stores it, and notifies
		/// quests for arena battles.
		/// </summary>
		public void FinishAutoBattle(BattleResult battleResult) {
			if (ShouldPerformAutoBattle) {
				if (!env.Profile.CurrentBattle.Result.Equals(battleResult)) {
					throw new Exception(string.Format("Can't simulate auto battle finish because result is not the same. Must be: {0}, but it is: {1}",
					                                   env.Profile.CurrentBattle.Result, battleResult));
				}
			} else {
				if (env.Profile.CurrentBattle.Result != null)
					throw new Exception("Can't finish auto battle because result is already not null");

				FinishBattle(battleResult);
				if (env.Profile.CurrentBattle.Type == BattleType.kArena)
					env.QuestActions.OnBattleFinish(
						new BattleResults 
						{
							type = BattleType.kArena,
							win = battleResult.ResultCode == BattleResultCode.kWin
						}
					);
			}
		}
		
		private void FinishBattle(BattleResult battleResult) {
			env.Profile.CurrentBattle.Result = battleResult;
		}
		
		/// <summary>
		/// Replays the recorded input events tick by tick on the given battle. At each tick with
		/// events, the simulator's random invoke count must equal the recorded one, so a divergence
		/// fails at the first mismatching tick.
		/// </summary>
		private static void ValidateManualBattle(BattleInfo battleInfo, ManualBattle manualBattle) {
			var battleSimulator = new BattleSimulator();
			battleSimulator.SetupHandlers();

			battleSimulator.SetupBattleSimContext(battleInfo);

			var inputBattleEvents = manualBattle.inputBattleEvents;

			while (!battleSimulator.SimContext.IsBattleCompleted) {
				// Events are keyed by the tick the simulator is about to reach, its current tick
				// plus kDeltaTick.
				int tick = battleSimulator.SimContext.tick + BattleSimulator.kDeltaTick;
				List<BattleEvent> events = null;
				if (inputBattleEvents.events.ContainsKey(tick)) {
					events = inputBattleEvents.events[tick];
					if (battleSimulator.SimContext.random.NumberOfInvokes != inputBattleEvents.randomInvokeCount[tick]) {
						throw new Exception(string.Format("Incorrect random invoke count. Must be: {0}, but it is: {1}",
						                                  battleSimulator.SimContext.random.NumberOfInvokes, inputBattleEvents.randomInvokeCount[tick]));
					}
				}
				battleSimulator.Tick(BattleSimulator.kDeltaTick, events ?? Simulator<BattleSimContext, BattleEvent>.EmptyEvents);
			}

			var battleResult = battleSimulator.GetBattleResult();

			// The client-reported result must equal the simulated one, otherwise the whole finish
			// call throws.
			if (!manualBattle.Result.Equals(battleResult)) {
				throw new Exception(string.Format("Failed to validate battle. Battle result is not the same. Must be: {0}, but it is: {1}",
				                                  battleResult, manualBattle.Result));
			}
		}

		/// <summary>
		/// Simulates a copy of the battle without input until it completes, and throws unless the
		/// context allows a full auto battle.
		/// </summary>
		private static BattleResult PerformAutoBattle(BattleInfo battleInfo) {
			var battleSimulator = new BattleSimulator();
			battleSimulator.SetupHandlers();

			battleSimulator.SetupBattleSimContext(battleInfo.Copy());

			if (!battleSimulator.SimContext.fullAutoBattle)
				throw new Exception("Current battle cannot be performed automatically (fullAutoBattle is not set)");

			while (!battleSimulator.SimContext.IsBattleCompleted) {
				battleSimulator.Tick(BattleSimulator.kDeltaTick);
			}

			return battleSimulator.GetBattleResult();
		}
	}
}
