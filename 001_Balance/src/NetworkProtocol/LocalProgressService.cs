/*
 * Applies player actions to the locally held profile: login bookkeeping, time zone, confirmation
 * of campaign, challenge and crusade battles, crusade rivals and rewards, arena squad and timers,
 * chat quota, message confirmations, social friends and the spend-hard-currency chest chain. Every
 * method reads and writes env.Profile and hands the actual grants and charges to managers on env
 * (money, inventory, quests, campaign, cards) and to balance settings reached through B. The three
 * battle confirmations share one sequence: take CurrentBattle, clear it, check it with MarkApplied
 * against the expected type and hash, report the result to quests, and only on a win grant
 * rewards. Several methods consume client messages by id from env.ClientMessageBox. Random rewards
 * use a System.Random seeded from the profile's CurrentRandomSeed, which is then advanced so the
 * next draw starts from a different seed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Balance;
using NetworkProtocol;
using NetworkProtocol.Battle;
using NetworkProtocol.Server;
using NetworkProtocol.Rivals;
using NetworkProtocol.Multiplayer;
using NetworkProtocol.Inventory;
using NetworkProtocol.Cards;
using NetworkProtocol.ServerMessages;
using UnityEngine;

namespace NetworkProtocol
{
    /// <summary>
    /// Контрол прогресса
    /// </summary>
    public class LocalProgressService : ManagerBase, ProgressService.Iface
    {
        /// <summary>
        /// env, used by every method below, is passed to ManagerBase; the class keeps no state of
        /// its own.
        /// </summary>
        public LocalProgressService(ILocalServicesEnvironment env) : base(env)
        { }

        /// <summary>
        /// Вход в игру
        /// </summary>
        public void Login(LoginData data)
        {
            // The profile is brought up to date before any login counters are touched, so the
            // steps below work on the updated profile.
            global::MasterClient.ProfileUpdateManager.UpdateProfile(env.Profile);
            // A null data object or a null AppsFlyerId leaves the stored id unchanged.
            if (data != null && data.AppsFlyerId != null)
            {
                env.Profile.Statistics.AppsFlyerId = data.AppsFlyerId;
            }

            // LoginCount is still 0 only on the very first login; the increment below makes every
            // later login skip this, so the start timestamp is written once from trusted time.
            if (env.Profile.Statistics.LoginCount == 0)
            {
                env.Profile.Statistics.StartGameTimestamp = env.TrustedTime.ToUnixTimestamp();
            }

            ++env.Profile.Statistics.LoginCount;
            // These syncs run after the counter is raised, so the managers see the profile of the
            // current session.
            env.MoneyManager.SyncSubsriptions();
            env.QuestManager.SyncQuestsInfo();
            env.SalesManager.TryStartSubscriptionSale();
            env.RewardsManager.Initialize();
        }

        /// <summary>
        /// Выставить временную зону
        /// </summary>
        public void SetTimeZone(string name, long offset)
        {
            // Rejects a change while less than the restoration period has passed since the last
            // manual set. Example: with a 24 hour period and a manual set 10 hours ago, 10h < 24h
            // and the call throws before anything is written.
            if ((env.TrustedTimeUtc - env.Profile.TimeZone.ManualSetTimestampUtc.ToDateTimeFromUnixTimestamp()) < B.gameSettings.timeZone.restorationPeriod.timeSpan)
            {
                throw new Exception("[SetTimeZone] can't set timezone");
            }
            // Captured before IsSet is forced to true: only a change to an already set zone stamps
            // ManualSetTimestampUtc, so the first set does not start the waiting period.
            var wasTimeZone = env.Profile.TimeZone.IsSet;
            // A null name is stored as "unknown" rather than null.
            env.Profile.TimeZone.Name = name ?? "unknown";
            env.Profile.TimeZone.Offset = offset;
            env.Profile.TimeZone.IsSet = true;
            if (wasTimeZone)
                env.Profile.TimeZone.ManualSetTimestampUtc = env.TrustedTimeUtc.ToUnixTimestamp();
        }
        /// <summary>
        /// Replaces the whole PlayerInfo object with the one given.
        /// </summary>
        public void UpdatePlayerInfo(PlayerInfo playerInfo)
        {
            env.Profile.PlayerInfo = playerInfo;
        }

        /// <summary>
        /// Подтверждение НЕ автобоя
        /// </summary>
        public void ApplyCampaignBattle(int battleHashCode)
        {
            // Kept in a local because ApplyCampaignBattleResults clears CurrentBattle; this
            // reference still reaches the result, source and context afterwards.
            var battleInfo = env.Profile.CurrentBattle;

            // Throws if the battle cannot be marked applied, in which case no experience or stars
            // are given.
            ApplyCampaignBattleResults(battleHashCode);

            // On a loss the quests have already been told by the helper; only a win earns
            // experience and stars.
            if (battleInfo.Result.ResultCode != BattleResultCode.kWin)
                return;

            // Наложить полученный опыт
            env.CampaignManager.AddExperienceForCampaignBattle(battleInfo.Source.CampaignBattle, battleInfo.Context.CampaignContext);
            // Зачислить звёзды
            env.CampaignManager.ApplyCampaignProgress(battleInfo.Source.CampaignBattle, battleInfo.GetStars());
        }

        /// <summary>
        /// Подтверждение автобоя
        /// </summary>
        public void ApplyCampaignAutoBattle(int battleHashCode)
        {
            // Read before the helper clears CurrentBattle. Unlike the manual path, this one gives
            // no experience or stars and raises the attempt counter whatever the result was.
            var campaignBattle = env.Profile.CurrentBattle.Source.CampaignBattle;

            ApplyCampaignBattleResults(battleHashCode);

            // Увеличить число попыток на данном уровне
            env.CampaignManager.IncrementStageLevelAttemps(campaignBattle.LevelDetail);

            // Прерквесты
            env.QuestActions.OnProfileChange(env.Profile);
        }

        /// <summary>
        /// Подтверждение боя в рамках кампании
        /// </summary>
        private void ApplyCampaignBattleResults(int battleHashCode)
        {
            // The battle is taken and cleared before validation, so even a failed MarkApplied
            // leaves no current battle and the same battle cannot be confirmed a second time
            // through these methods.
            var battleInfo = env.Profile.CurrentBattle;
            env.Profile.CurrentBattle = null;

            // MarkApplied is given the expected battle type and the client's hash; a false answer
            // aborts with an exception.
            if (!battleInfo.MarkApplied(BattleType.kCampaign, battleHashCode))
                throw new Exception("Battle can not be applied");

            var questActions = env.QuestActions;

            // Quests are told about losses as well as wins; stars come from the same battle info
            // that the manual path uses for campaign progress.
            var battleResult = new BattleResults()
            {
                type = BattleType.kCampaign,
                win = battleInfo.Result.ResultCode == BattleResultCode.kWin,
                campaignLevel = battleInfo.Source.CampaignBattle.LevelDetail,
                stars = battleInfo.GetStars(),
            };
            
            questActions.OnBattleFinish(battleResult);
            
            // A loss stops here: no rewards, no energy charge and no fortune wheel experience.
            if (battleInfo.Result.ResultCode != BattleResultCode.kWin)
                return;

            var battleContext = battleInfo.Context.CampaignContext;
            var levelDetail = battleInfo.Source.CampaignBattle.LevelDetail;

            // Модификация лога и статистики
            var statisticsParams = Statistics.Params("mode", levelDetail.Mode.ToString(), "stage", levelDetail.Stage.ToString(), "level", levelDetail.Level.ToString());

            // Добавить награду в инвентарь
            var coinsItem = new ItemInstance() { ItemRef = B.itemSettings.GetCurrencyItem(CurrencyType.Coins) };
            // All coin drops are gathered into this one stack, starting from zero.
            coinsItem.Amount = 0;
            // Coin currency items are summed, anything else goes to the inventory one by one with
            // the same source tag and statistics. Example: drops of 50 coins, 30 coins and one
            // card add the card at once and a single 80 coin stack after the loop.
            foreach (var drop in battleContext.Rewards)
            {
                foreach (var itemInstance in drop.Rewards)
                {
                    var currencyItem = itemInstance.item as CurrencyItem;
                    if (currencyItem != null && currencyItem.type == CurrencyType.Coins)
                        coinsItem.Amount += itemInstance.Amount;
                    else
                        env.InventoryManager.AddItem(itemInstance, "CampaignReward", statisticsParams);
                }
            }

            // When no coins dropped, no empty stack is added.
            if (coinsItem.Amount != 0)
                env.InventoryManager.AddItem(coinsItem, "CampaignReward", statisticsParams);

            // Списание энергии
            var levelBalanceRef = battleInfo.Source.CampaignBattle.LevelDetail;
            // The energy price of a win depends on the stage and the level mode.
            var levelMode = levelBalanceRef.Mode;
            int energyPrice = levelBalanceRef.stageRef.GetWinEnergyPrice(levelMode);

            // Energy is charged only for a win and only after the rewards were granted.
            env.EnergyManager.Use(energyPrice);

            // Статистика расходования энергии
            LogStatisticMessage(
                StatisticsMessageType.Costs,
                new Currency()
                {
                    Type = CurrencyType.Energy,
                    Free = energyPrice
                }, 
                "WinLevel");

            // Даем игроку "опыт", в котором измеряется обороты колеса фортуны
            env.PlayerManager.AddExp((int)(levelBalanceRef.stageRef.GetEnergyTotalPrice(levelMode) * B.gameSettings.energyToExp));
        }

        /// <summary>
        /// Сбросить число попыток на элитном уровне
        /// </summary>
        public void ResetEliteLevelAttempts(int stage, int level)
        {
            // The VIP table, indexed by the profile's VIP status, gives the reset allowance; zero
            // or less means this tier may not reset at all.
            int max = B.gameSettings.vip[env.Profile.VipStatus].resetEliteLevelTimes;
            if (max <= 0) {
                throw new Exception("Can't reset elite level attempts (VIP restriction)");
            }
            
            // Levels are matched by stage and level number; when none matches Find returns null
            // and the next line fails with a NullReferenceException.
            var stageLevel = env.Profile.EliteCampaign.Levels.Find(sl => sl.LevelRef.Stage == stage && sl.LevelRef.Level == level);

            // Example: with an allowance of 3 and ResetAttempts already 3, the call throws.
            if (stageLevel.ResetAttempts >= max)
                throw new Exception("Can't reset elite level attempts (max attempts reached)");
            
            // The price is looked up by the number of resets already done, before the counter is
            // raised, so each reset can cost more than the last.
            env.MoneyManager.Spend(B.gameSettings.campaign.GetEliteResetPrice(stageLevel.ResetAttempts), "ResetEliteLevelAttempts");
            // Clears the used attempts and counts this reset toward the VIP allowance.
            stageLevel.Attempts = 0;
            ++stageLevel.ResetAttempts;
        }

        /// <summary>
        /// Установить состояние локального уведомления
        /// </summary>
        public void SetLocalNotification(LocalNotificationType type, bool enabled)
        {
            // A type with no entry in the profile is ignored without an error.
            var notification = env.Profile.LocalNotifications.Notifications.Find(x => x.Type == type);
            if (notification != null)
            {
                notification.Enabled = enabled;
            }
        }

        /// <summary>
        /// Установить состояние серверного уведомления
        /// </summary>
        public void SetServerNotification(ServerNotificationType type, bool enabled)
        {
            // Same as for local notifications: an unknown type changes nothing.
            var notification = env.Profile.ServerNotifications.Notifications.Find(x => x.Type == type);
            if (notification != null)
            {
                notification.Enabled = enabled;
            }
        }

        /// <summary>
        /// Подтверждение челленджа
        /// </summary>
        public void ApplyChallengeBattle(int battleHashCode)
        {
            // Same take-and-clear order as the campaign path, so a failed check still drops the
            // current battle.
            var battleInfo = env.Profile.CurrentBattle;
            env.Profile.CurrentBattle = null;

            if (!battleInfo.MarkApplied(BattleType.kChallenge, battleHashCode))
                throw new Exception("Battle can not be applied");

            // A completed infinite battle counts as a win even when the result code is not kWin.
            bool won = battleInfo.Result.ResultCode == BattleResultCode.kWin || battleInfo.IsInfiniteBattleComplete;

            var challengeBattle = battleInfo.Source.ChallengeBattle;
            // Challenge settings are looked up by name and the entry by the battle's level index.
            var challengeSettings = BalanceObject<Balance.Challenge>.Get(challengeBattle.Name);
            var entrySettings = challengeSettings.levels[challengeBattle.Level];

            var questActions = env.QuestActions;

            var battleResult = new BattleResults()
            {
                type = BattleType.kChallenge,
                win = won,
                challengeType = challengeSettings.type,
            };

            questActions.OnBattleFinish(battleResult);
            
            // Losses return here, so only a win uses up a challenge attempt.
            if (!won)
                return;

            // Use attempt
            env.ChallengesManager[challengeBattle.Name].Use(1);

            // Apply rewards
            var battleContext = battleInfo.Context.ChallengeBattleContext;

            // Ordinary challenges grant their drops; EggsOfFate instead gives experience to the
            // deck cards, scaled by how many creatures were killed.
            if (challengeSettings.type != Balance.Challenge.Type.EggsOfFate)
            {
                foreach (var drop in battleContext.Rewards)
                {
                    foreach (var itemInstance in drop.Rewards)
                    {
                        env.InventoryManager.AddItem(itemInstance, "ChallengeReward");
                    }
                }
            }
            else
            {
                var battleResults = battleInfo.Result;

                var waveGenerator = BalanceObject<CardWavesGenerator>.Get(battleContext.WavesGeneratorName);
                int allCreaturesCount = 0;
                // Waves are regenerated from their index and the battle's RandomSeed, and every
                // fully completed wave counts all of its cards as killed. Example: three completed
                // waves of 4, 5 and 6 cards give 15.
                for (int i = 0; i < battleResults.CompletedInfiniteWaves; ++i)
                {
                    var wave = waveGenerator.GenerateWave(i, battleContext.RandomSeed);
                    allCreaturesCount += wave.deck.Cards.Count;
                }

                // The wave in progress has index CompletedInfiniteWaves; only its reward cards
                // whose final Hp is 0 add to the count.
                var lastWave = waveGenerator.GenerateWave(battleResults.CompletedInfiniteWaves, battleContext.RandomSeed);

                foreach (var reward in lastWave.rewards)
                {
                    var cardState = battleResults.AllCardStates.Find(cs => cs.NetworkId == reward.CardId);
                    // A reward card with no state in the results is logged and skipped rather than
                    // failing the whole confirmation.
                    if (cardState == null)
                    {
                        LogModule<LogModuleConfigs.Services>.e("Card state not found while applying reward");
                        continue;
                    }

                    if (cardState.Hp == 0)
                    {
                        allCreaturesCount++;
                    }
                }

                // The modifier defaults to 1 when the entry has none, otherwise it is read from
                // the kill count.
                double baseExp = entrySettings.baseExp;
                double expModifier = 1;
                if (entrySettings.expModifier != null)
                {
                    expModifier = entrySettings.expModifier.GetModifier(allCreaturesCount);
                }

                // The experience is split evenly over the player's deck. Example: baseExp 1000,
                // modifier 1.5 and 5 cards give 300 per card.
                var expToGive = entrySettings.baseExp * expModifier / battleContext.PlayerDeck.Cards.Count;

                LogModule<LogModuleConfigs.Services>.i("Base Exp: {0}. Killed count: {1}. Exp modifier: {2}. Cards count: {3}. Exp to give per card: {4}", baseExp, allCreaturesCount, expModifier, battleContext.PlayerDeck.Cards.Count, expToGive);

                foreach (var card in battleContext.PlayerDeck.Cards)
                {
                    // The per-card share is truncated to an int before it is added.
                    env.CardManager.AddExp(card.NetworkId, (int)expToGive);
                }
            }
        }

        /// <summary>
        /// Confirms a crusade battle and carries every card's state into the crusade profile, so
        /// damage persists from one rival to the next; quests are told the result last.
        /// </summary>
        public void ApplyCrusadeBattle(int battleHashCode)
        {
            // Same take-and-clear order as the other battle confirmations.
            var battleInfo = env.Profile.CurrentBattle;
            env.Profile.CurrentBattle = null;

            if (!battleInfo.MarkApplied(BattleType.kCrusade, battleHashCode))
                throw new Exception("Battle can not be applied");

            var battle = battleInfo.Source.CrusadeBattle;
            var battleResult = battleInfo.Result;

            // Player states are those whose NetworkId is in the battle's player squad.
            var playerCardStates = battleResult.AllCardStates.FindAll(s => battle.PlayerSquad.Contains(s.NetworkId));
            var profilePlayerCardStates = env.Profile.Multiplayer.Crusade.PlayerCardStates;
            foreach (var playerBattleResultCardState in playerCardStates)
            {
                // Inserts a state the first time a card appears, later battles overwrite it.
                var index = profilePlayerCardStates.FindIndex(x => x.NetworkId == playerBattleResultCardState.NetworkId);
                if (index == -1)
                {
                    profilePlayerCardStates.Add(playerBattleResultCardState);
                }
                else
                {
                    profilePlayerCardStates[index] = playerBattleResultCardState;
                }
            }

            // Every state not picked as the player's is treated as belonging to the rival.
            var enemyCardStates = battleResult.AllCardStates.Except(playerCardStates);
            // The rival whose deck is updated is chosen by the index stored in the battle source.
            var profileEnemyCardStates = env.Profile.Multiplayer.Crusade.Rivals[battleInfo.Source.CrusadeBattle.RivalIdx].BattleDeck.States;
            foreach (var enemyCardState in enemyCardStates)
            {
                // Rival states only replace entries that already exist; an unknown id is logged
                // and not added.
                var index = profileEnemyCardStates.FindIndex(x => x.NetworkId == enemyCardState.NetworkId);
                if (index != -1)
                {
                    profileEnemyCardStates[index] = enemyCardState;
                }
                else
                {
                    LogModule<LogModuleConfigs.Services>.e("Got incorrect enemy card id in crusade battle result");
                }
            }

            // No win check is made here; completion follows from LastPassedIndex. Example: with 10
            // opponents, LastPassedIndex 9 marks the crusade completed once.
            if (env.Profile.Multiplayer.Crusade.LastPassedIndex + 1 == B.gameSettings.crusade.travelOpponentsCount)
            {
                env.Profile.Multiplayer.Crusade.IsFullyCompletedOnce = true;
            }

            var questActions = env.QuestActions;

            var battleResultData = new BattleResults()
            {
                type = BattleType.kCrusade,
                win = battleResult.ResultCode == BattleResultCode.kWin,
            };

            questActions.OnBattleFinish(battleResultData);
        }

        /// <summary>
        /// Resets the crusade run, optionally into hard mode, within the VIP reset allowance.
        /// </summary>
        public void ResetCrusade(bool hardMode)
        {

            // The allowance comes from the VIP tier; reaching it blocks further resets.
            if (env.Profile.Multiplayer.Crusade.ResetAttempts >= B.gameSettings.vip[env.Profile.VipStatus].resetCrusadeAttempsTimes)
            {
                throw new Exception("Can't reset crusade (attempts restriction)");
            }

            // Hard mode needs at least one full completion of the crusade.
            if (hardMode && !env.Profile.Multiplayer.Crusade.IsFullyCompletedOnce)
            {
                throw new Exception("Can't reset crusade on hard mode (normal not completed)");
            }
            
            // Counted before the run is wiped; the count itself is not cleared below.
            env.Profile.Multiplayer.Crusade.ResetAttempts += 1;

            //Статистика Резет паломничества, только при наличии противников
            if (env.Profile.Multiplayer.Crusade.Rivals != null)
            {
                // The reset is logged as a coin cost with no amount, along with how far the run
                // had got.
                var parameters = new Dictionary<string, string>();
                parameters.Add("rivalCount", env.Profile.Multiplayer.Crusade.LastPassedIndex.ToString());
                LogStatisticMessage(
                    StatisticsMessageType.Costs,
                    new Currency()
                        {
                            Type = CurrencyType.Coins
                        },
                    "ResetCrusade", parameters);
            }

            // Fresh rival and card state lists start a new run; IsFullyCompletedOnce and
            // ResetAttempts are kept.
            env.Profile.Multiplayer.Crusade.Rivals = new List<CrusadeRival>();
            env.Profile.Multiplayer.Crusade.HardMode = hardMode;
            env.Profile.Multiplayer.Crusade.PlayerCardStates = new List<CardState>();
        }

        /// <summary>
        /// Can only switch hard mode off, never on.
        /// </summary>
        public void ReduceCrusadeDifficulty()
        {
            if (env.Profile.Multiplayer.Crusade.HardMode)
            {
                env.Profile.Multiplayer.Crusade.HardMode = false;
            }
        }

        /// <summary>
        /// Adds one rival received in a client message, which is removed from the box.
        /// </summary>
        public void SetCrusadeOpponent(long id)
        {
            var message = env.ClientMessageBox.GetAndRemove<CrusadeRivalClientMessage>(id);
            var data = message.m;
            var list = env.Profile.Multiplayer.Crusade.Rivals;
            // Rivals must be appended in order: with 3 rivals, Index 2 throws while Index 3
            // passes.
            if (list.Count > data.Index)
                throw new Exception("Can't set crusade rival!");

            // The current last rival's deck is facilitated before the next rival is appended; the
            // first rival added gets no such call.
            if (list.Count > 0)
            {
                list.Last().BattleDeck.Facilitate();
            }

            // A copy is stored, so the profile does not share the message's object.
            list.Add(data.Rival.Copy());
        }

        public void SetCrusadeOpponents(long id)
        {
            // Replaces the whole rival list with copies of the rivals in the message, which is
            // removed from the box.
            var message = env.ClientMessageBox.GetAndRemove<CrusadeRivalsClientMessage>(id);
            var data = message.m;
            env.Profile.Multiplayer.Crusade.Rivals.Clear();
            foreach (var r in data.Rivals)
            {
                env.Profile.Multiplayer.Crusade.Rivals.Add(r.Copy());
            }
        }

        /// <summary>
        /// Grants the reward for the last passed rival once and records what was given on that
        /// rival.
        /// </summary>
        public List<ItemInstance> GetCrusadeReward()
        {
            var rival = env.Profile.Multiplayer.Crusade.LastPassed;
            // The flag is set before anything is granted, so a second call returns an empty list.
            if (rival.RewardReceived)
                return new List<ItemInstance>();
            rival.RewardReceived = true;

            // The seed is advanced right after use so the next random reward differs.
            var random = new System.Random(env.Profile.CurrentRandomSeed);
            env.Profile.CurrentRandomSeed += 1;

            var rivalIndex = env.Profile.Multiplayer.Crusade.LastPassedIndex;

            // Hard mode doubles coins, crusade coins and every generated item amount.
            var rewardMultiplier = 1;
            if (env.Profile.Multiplayer.Crusade.HardMode)
                rewardMultiplier = 2;

            rival.RewardCurrencies = new List<Currency>();

            // Coins
            var coinsCurrency = new Currency()
            {
                Type = CurrencyType.Coins,
                Free = B.gameSettings.crusade.coinsFormula.Get(env.Profile.Level, rivalIndex) * rewardMultiplier
            };
            // Coins come from a formula of player level and rival index.
            env.MoneyManager.Earn(coinsCurrency, "CrusadeReward", Statistics.Params("rivalIndex", rivalIndex.ToString()));
            rival.RewardCurrencies.Add(coinsCurrency);

            // Crusade Coins
            if (env.Profile.Multiplayer.Crusade.ResetAttempts < 2)
            {
                // Crusade coins are only given while fewer than two resets were made, and the
                // amount comes from the entry of this rival.
                var crusadeCoinsCurrency = new Currency()
                {
                    Type = CurrencyType.CoinsCrusade,
                    Free = B.gameSettings.crusade.entries[rivalIndex].crusadeCoins * rewardMultiplier
                };
                // An entry with zero crusade coins adds nothing, neither money nor a record.
                if (crusadeCoinsCurrency.Amount > 0)
                {
                    env.MoneyManager.Earn(crusadeCoinsCurrency, "CrusadeReward", Statistics.Params("rivalIndex", rivalIndex.ToString()));
                    rival.RewardCurrencies.Add(crusadeCoinsCurrency);
                }
            }

            // Generate items
            foreach (var item in B.gameSettings.crusade.entries[rivalIndex].rewardTable.GenerateRewards(random, env.Profile, 1))
            {
                // Each generated item is multiplied before it is added, so the stored record
                // matches what was granted.
                item.Amount *= rewardMultiplier;
                env.InventoryManager.AddItem(item, "CrusadeReward");
                // The list is created only when the first item arrives.
                if (rival.RewardItems == null)
                    rival.RewardItems = new List<ItemInstance>();
                rival.RewardItems.Add(item);
            }

            // Can return null when the table yields no items and the list was never created.
            return rival.RewardItems;
        }

        public void SetArenaDefendersSquad(List<int> defendersSquad)
        {
            // Only the squad size and the existence of each card are checked; a repeated id
            // passes.
            if (defendersSquad.Count > B.cardSettings.maxHeroesInSquad)
                throw new Exception("Incorrect card count");

            // Check cards
            foreach (var playerCardId in defendersSquad)
            {
                var card = env.Profile.Deck.Cards.Find(c => c.NetworkId == playerCardId);
                if (card == null)
                    throw new Exception("Can't find card with networkId: " + playerCardId);
            }

            // The arena record is created on first use.
            if (env.Profile.Multiplayer.Arena == null)
                env.Profile.Multiplayer.Arena = new Arena();

            // The given list is stored as it is.
            env.Profile.Multiplayer.Arena.CurrentDefendersSquad = defendersSquad;
        }

        /// <summary>
        /// Подтвердить получение почтового сообщения
        /// </summary>
        public void ConfirmMailMessage(long id)
        {
            // The message is removed from the box and each of its rewards is added.
            var message = env.ClientMessageBox.GetAndRemove<MailClientMessage>(id);
            foreach (var reward in message.m.Rewards)
            {
                env.InventoryManager.AddItem(reward, "Mail");
            }
        }

        /// <summary>
        /// Подтвердить получение сообщения о ранге арены
        /// </summary>
        public void ConfirmArenaRankMessage(long id)
        {
            // Rewards are looked up in the daily rank table by the rank carried in the message.
            var message = env.ClientMessageBox.GetAndRemove<ArenaRankClientMessage>(id);
            var rank = message.m.Rank;
            var rewardStacks = B.gameSettings.arena.dailyRankRewards.GetRewardsForRank(rank);
            foreach (ItemStack itemStack in rewardStacks.items)
            {
                env.InventoryManager.AddItem(itemStack, "ArenaRank");
            }
        }

        /// <summary>
        /// Подтвердить получение сообщения о успешной защите arena
        /// </summary>
        public void ConfirmArenaDefendMessage(long id)
        {
            // Removing the message confirms it; the rewards are the fixed defend rewards from the
            // arena settings.
            var message = env.ClientMessageBox.GetAndRemove<ArenaSuccessfulDefendClientMessage>(id);

            var arenaSettings = B.gameSettings.arena;
            foreach (var itemStack in arenaSettings.defendRewards)
            {
                env.InventoryManager.AddItem(itemStack, "ArenaDefend");
            }
        }

        /// <summary>
        /// Подтвердить получение сообщения о максимальном ранге плейхер
        /// </summary>
        public void ConfirmArenaHigestRankMessage(long id)
        {
            // These messages live in the profile rather than the message box and are removed from
            // there.
            var messageData = env.Profile.Multiplayer.Arena.HigestRankReward.RewardMessages.Find(t => t.Id == id);
            env.Profile.Multiplayer.Arena.HigestRankReward.RewardMessages.Remove(messageData);
            var arenaSettings = B.gameSettings.arena;
            // Rewards cover the ranks passed, from HighestRank + Delta up to HighestRank.
            var rewards = arenaSettings.rankRecordRewards.GetRewards(messageData.HighestRank + messageData.Delta, messageData.HighestRank);
            foreach (var item in rewards)
            {
                env.InventoryManager.AddItem(item, "ArenaHigestRank");
            }
        }

        public void SendChatMessage()
        {
            // The counter is lowered before the check: at 1 it goes to 0 and passes, at 0 it goes
            // to -1 and throws, with the counter left at -1.
            --env.Profile.Chat.MessagesLeft;
            if (env.Profile.Chat.MessagesLeft < 0)
                throw new Exception("[SendChatMessage] can't send message");
        }

        public void BuyChatMessages()
        {
            // A fixed crystal price adds a full quota on top of what is left, so the count can
            // exceed the maximum.
            env.MoneyManager.Spend(B.gameSettings.chat.worldChatRefreshPriceCrystals, CurrencyType.Crystals, "BuyChatMessages");
            env.Profile.Chat.MessagesLeft += B.gameSettings.chat.worldChatMaxMessages;
        }

        public void BlockChatPlayer(PublicPlayerInfo info)
        {
            env.Profile.Chat.BlockList.Add(info);
        }

        public void UnblockChatPlayer(PublicPlayerInfo info)
        {
            env.Profile.Chat.BlockList.Remove(info);
        }

        /// <summary>
        /// Сбросить таймер времени ожидания в arena
        /// </summary>
        public void ResetArenaTimer()
        {
            // Only VIP tiers with this flag may skip the wait.
            if (!B.gameSettings.vip[env.Profile.VipStatus].skipArenaWaitTime)
                throw new Exception("Can't reset arena timer (VIP restriction)");

            env.MoneyManager.Spend(B.gameSettings.arena.resetTimerPrice, "ResetArenaTimer");
            // Refills the attempts in a row and restarts the timer from trusted time.
            env.Profile.Multiplayer.Arena.Timer.Value = B.gameSettings.arena.maxAttempsInRow;
            env.Profile.Multiplayer.Arena.Timer.Timestamp = env.TrustedTime.ToUnixTimestamp();
        }

        /// <summary>
        /// Восстановить попытки на арене
        /// </summary>
        public void RestoreArenaAttempts()
        {
            // The number of restores is capped by the VIP tier.
            if (env.Profile.Multiplayer.Arena.ResetAttempts >= B.gameSettings.vip[env.Profile.VipStatus].resetArenaAttemptsTimes)
                throw new Exception("Can't restore arena attemts (VIP restriction)");

            env.MoneyManager.Spend(B.gameSettings.arena.restoreAttemptsPrice, "RestoreArenaAttempts");
            ++env.Profile.Multiplayer.Arena.ResetAttempts;

            // Unlike ResetArenaTimer this also clears the consumed count.
            env.Profile.Multiplayer.Arena.Timer.Consumed = 0;
            env.Profile.Multiplayer.Arena.Timer.Value = B.gameSettings.arena.maxAttempsInRow;
            env.Profile.Multiplayer.Arena.Timer.Timestamp = env.TrustedTime.ToUnixTimestamp();
        }

        /// <summary>
        /// Установить последний id прочитанного сообщения
        /// </summary>
        public void SetLastReadChatMessageIds(Dictionary<long, long> lastReadRoomMessageIds, long lastReadPrivateMessageId)
        {
            // Only the private message id is written to the profile.
            env.Profile.Chat.LastReadPrivateMessageId = lastReadPrivateMessageId;
        }

        /// <summary>
        /// Установить последний id просмотренного реплея
        /// </summary>
        public void SetLastSeenReplayMessageId(long lastSeenReplayMessageId)
        {
            env.Profile.Multiplayer.Arena.LastSeenReplayMessageId = lastSeenReplayMessageId;
        }

        /// <summary>
        /// Получить соц. бонусы за приглашения друзей
        /// </summary>
        public List<ItemInstance> GetSocialFriendsRewards(long id, string name)
        {
            // Get does not remove the message, so it stays in the box after the rewards are
            // computed.
            var message = env.ClientMessageBox.Get<SocialFriendsClientMessage>(id);

            return env.SocialManager.GetRewards(message.m, name);
        }

        public void ApplyFriendsExperienceBuff()
        {
            env.SocialManager.ApplyFriendsExperienceBuff();
        }

        public void UpdateInvitedFriendsInfo()
        {
            // Only the newest friends message is used for the invited count.
            var addedFriendsMessages = env.ClientMessageBox.GetAll<SocialFriendsClientMessage>();
            if (addedFriendsMessages.Count > 0)
            {
                env.SocialManager.UpdateInvitedFriendsCount(addedFriendsMessages.Last().m);
                //NOT REMOVING. CLIENT NEEDED TO CHECK ALL VALUE IN YEAR MESSAGE
            }

            // Change messages are drained and turned into a single notification flag.
            var changedFriendsMessages = env.ClientMessageBox.GetAll<SocialFriendsChangedMessage>();
            if (changedFriendsMessages.Count > 0)
            {
                env.ClientMessageBox.RemoveAll<SocialFriendsChangedMessage>();
                env.Profile.SocialFriends.ShowNotification = true;
            }
        }

        public void HideFriendsNotification()
        {
            env.Profile.SocialFriends.ShowNotification = false;
        }

        public void HideFriendExperienceBuffNotitication()
        {
            env.SocialManager.HideFriendsExperienceBuffNotification();
        }

        public void ConfirmRewardForInstallFromInvite(long id)
        {
            // A missing message gives no buff.
            var message = env.ClientMessageBox.GetAndRemove<InvitedPlayerClientMessage>(id);
            if (message != null)
                env.SocialManager.MarkAsInvitedPlayerAndGiveBuff();
        }

        public void UpdateSpendHardCurrencyProgress()
        {
            // The pending amount is folded into the total, capped at the last tier's threshold.
            // Example: thresholds 100, 300, 600, total 550 plus 100 pending gives 650, capped to
            // 600.
            env.Profile.SpendHardCurrency.TotalSpended += env.Profile.SpendHardCurrency.CurrentAmount;
            env.Profile.SpendHardCurrency.TotalSpended = Math.Min(env.Profile.SpendHardCurrency.TotalSpended, B.gameSettings.spendHardCurrency.rewards[B.gameSettings.spendHardCurrency.rewards.Length - 1].spendHardCurrencyAmount);
            env.Profile.SpendHardCurrency.CurrentAmount = 0;
            // LastRewardRecieved is -1 when no chest has been received yet; it is raised to 0 to
            // index the table.
            var currentRewardIndex = Mathf.Max(env.Profile.SpendHardCurrency.LastRewardRecieved, 0);
            // The hero list is recalculated only if it is missing or has fewer than four entries.
            if (env.Profile.SpendHardCurrency.Heroes == null || env.Profile.SpendHardCurrency.Heroes.Count < 4)
            {
                env.Profile.SpendHardCurrency.Heroes = B.gameSettings.spendHardCurrency.rewards[currentRewardIndex].CalculateUsefulCards(env.Profile, env.Profile.CurrentRandomSeed);
            }

            // The seed advances on every call, whether or not it was used.
            env.Profile.CurrentRandomSeed += 1;
        }

        public List<ItemInstance> GetSpendHardCurrencyReward(int id)
        {
            var result = new List<ItemInstance>();
            // At most one chest per call: the next tier is granted only if id lies beyond it and
            // the total reaches its threshold. Example: last 0, id 2, total 350 and threshold 300
            // grant tier 1 only.
            if (env.Profile.SpendHardCurrency.LastRewardRecieved < id && env.Profile.SpendHardCurrency.TotalSpended >= B.gameSettings.spendHardCurrency.rewards[env.Profile.SpendHardCurrency.LastRewardRecieved + 1].spendHardCurrencyAmount)
            {
                env.Profile.SpendHardCurrency.LastRewardRecieved += 1;

                var parameters = Statistics.Params("chest", env.Profile.SpendHardCurrency.LastRewardRecieved.ToString());
                // Logs the chest opening as a win with no currency.
                LogStatisticMessage(StatisticsMessageType.Win, new Currency() { Type = CurrencyType.None, Free = 0}, "openPriestsChests", parameters);
                Statistics.GameProgress.PriestessChestOpen(env.Profile.SpendHardCurrency.LastRewardRecieved);

                var rewardItems = B.gameSettings.spendHardCurrency.rewards[env.Profile.SpendHardCurrency.LastRewardRecieved];
                foreach (var stack in rewardItems.items)
                {
                    // Each stack is granted and mirrored into the list returned to the caller.
                    env.InventoryManager.AddItem(stack);
                    result.Add(new ItemInstance()
                    {
                        item = stack.item,
                        Amount = stack.amount
                    });
                }

                // The seed advances before the hero pick, so the hero list below uses the new
                // seed.
                var random = new System.Random(env.Profile.CurrentRandomSeed);
                env.Profile.CurrentRandomSeed += 1;

                // Tiers without a fixed soul gem reward give soul gems of a random hero from the
                // list, if the list is not empty.
                if (!rewardItems.fixedSoulgemReward && env.Profile.SpendHardCurrency.Heroes.Count > 0)
                {
                    var soulGemAmount = B.gameSettings.spendHardCurrency.rewards[env.Profile.SpendHardCurrency.LastRewardRecieved].soulgemAmount;
                    var heroCardId = env.Profile.SpendHardCurrency.Heroes.RandomChoice(random);
                    // The hero id is resolved to its card through the player's deck to find the
                    // matching soul item.
                    var soul = B.itemSettings.GetSoulItem(env.Profile.Deck.GetCardInstance(heroCardId).card);
                    env.InventoryManager.AddItem(soul, soulGemAmount);
                    result.Add(new ItemInstance()
                    {
                        item = soul,
                        Amount = soulGemAmount
                    });
                }

                // A new hero list is drawn for the tier just received, and the bought and farm
                // counts are reset.
                env.Profile.SpendHardCurrency.Heroes = B.gameSettings.spendHardCurrency.rewards[env.Profile.SpendHardCurrency.LastRewardRecieved].CalculateUsefulCards(env.Profile, env.Profile.CurrentRandomSeed);
                env.Profile.SpendHardCurrency.BoughtHeroes = new Dictionary<string, int>();
                env.Profile.SpendHardCurrency.FarmHeroes = new Dictionary<string, int>();

                // After the final tier the chain restarts: nothing received and the total back at
                // 0.
                if (env.Profile.SpendHardCurrency.LastRewardRecieved == B.gameSettings.spendHardCurrency.rewards.Length - 1)
                {
                    env.Profile.SpendHardCurrency.LastRewardRecieved = -1;
                    env.Profile.SpendHardCurrency.TotalSpended = 0;
                }
            }

            return result;
        }

        public void LoginToFacebook(bool logined)
        {
            // Quests are re-evaluated after the login flag changes.
            env.Profile.SocialFriends.LoginedFacebook = logined;
            env.QuestActions.OnProfileChange(env.Profile);
        }

        public void InviteFriendFacebook()
        {
            // Reported as a custom quest action with an empty argument.
            env.QuestActions.OnCustomAction("InviteFriendFacebook", string.Empty);
        }
    }
}
