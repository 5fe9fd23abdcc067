/*
 * Starts battles, routes them to the battle scene and finishes them. Most public Start methods
 * build a battle request, snapshot the profile as "default" and pass the request to the battle
 * service; StartCurrentProfileBattle then copies the profile's current battle into a
 * BattleFieldBattle. StartBattleScene gathers backgrounds and card assets to preload, depending on
 * battle type. It then either loads the "battle" scene on top and runs PreloadAndStartBattle
 * behind a loading screen, or, for a following wave, hands the battle to the BattleField already
 * loaded. Finish callbacks report results, clear IsBattleInProgress, sync the session, wait the
 * configured finish delay and open a result window.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using NetworkProtocol.Battle;
using NetworkProtocol;
using NetworkProtocol.Cards;
using NetworkProtocol.Server;
using NetworkProtocol.Campaign;
using Balance;

public class BattleController : SingletonComponent<BattleController>
{
    private class LogApp : LogModule<LogModuleConfigs.Application> {}

	/// <summary>
	/// This scene is loaded again when a test battle is left or when its result window closes.
	/// </summary>
	private const string kBattleTestScene = "battle_test";

    /// <summary>
    /// NextWave tells StartBattleScene to reuse the battle field that is already loaded instead of
    /// loading the scene again.
    /// </summary>
    [Flags]
    private enum StartBattleOptions
    {
        None        = 0,
        NextWave    = 1 << 0,
    }

    private bool _battleInProgress;
    /// <summary>
    /// Reads true only while the flag is set and a BattleField still exists in the scene. Setting
    /// it turns R.time.CallEvent off for the length of a battle and turns it back on when the
    /// battle ends.
    /// </summary>
    public bool IsBattleInProgress
    {
        get
        {
            return _battleInProgress && currentBattleField;
        }
        private set
        {
            R.time.CallEvent = !value;
            _battleInProgress = value;
        }
    }

    private BattleField currentBattleFieldCache;

    /// <summary>
    /// Returns the cached field while its object is alive; otherwise it searches the scene again
    /// and caches the result, which may be null.
    /// </summary>
    private BattleField currentBattleField
    {
        get
        {
            if (currentBattleFieldCache && currentBattleFieldCache.gameObject)
            {
                return currentBattleFieldCache;
            }
            return currentBattleFieldCache = FindObjectOfType<BattleField>();
        }
    }

    /// <summary>
    /// Null until a battle field exists and its battle has started, so tutorial actions get nothing
    /// while the scene is loading.
    /// </summary>
    public Balance.TutorialActions.ITutorialBattleField TutorialBattleField
    {
        get
        {
            if (!currentBattleField || !currentBattleField.IsBattleStarted)
            {
                return null;
            }
            return currentBattleField;
        }
    }

    private BattleInfo CurrentBattle { get { return R.profile.CurrentBattle; } }

    /// <summary>
    /// Sets the expected duration of the "battle_init" loading phase, which both scene loads below
    /// use.
    /// </summary>
    protected override void AwakeSingleton()
    {
        SingletonComponent<LoadingManager>.Instance.SetPhaseDuration("battle_init", 2f);
    }

    /// <summary>
    /// The two lists become the decks of a TestBattle. The battle that starts is whatever the
    /// service then stores as the profile's current battle.
    /// </summary>
    public void StartTestBattle(List<CardInstance> playerCards, List<CardInstance> enemyCards)
    {
        var testBattle = new TestBattle();
        testBattle.PlayerDeck = new Deck();
        testBattle.EnemyDeck = new Deck();
        testBattle.PlayerDeck.AddCards(playerCards);
        testBattle.EnemyDeck.AddCards(enemyCards);
        R.profile.MakeSnapshot("default");
        R.services.battleService.StartTestBattle(testBattle);
        StartCurrentProfileBattle();
    }

    /// <summary>
    /// The service runs the arena battle as an auto battle. The scene starts only after a blocking
    /// session sync finishes, inside a coroutine.
    /// </summary>
    public void StartArenaBattle(List<int> playerSquad, MessageToClient<ArenaRivalsClientMessage> arenaMsg, int rivalIdx)
    {
        var arenaBattle = new ArenaBattle();
        arenaBattle.PlayerSquad = playerSquad;
        arenaBattle.ArenaRivalsMessageId = arenaMsg.Id;
        arenaBattle.RivalIdx = rivalIdx;
        R.profile.MakeSnapshot("default");
        R.services.battleService.PerformArenaAutoBattle(arenaBattle);
        StartCoroutine(SyncProfileAndStartCurrentProfileBattle());
    }

    public void StartCrusadeBattle(List<int> playerSquad, int index)
    {
        var crusadeBattle = new CrusadeBattle();
        crusadeBattle.PlayerSquad = playerSquad;
        crusadeBattle.RivalIdx = index;
        R.profile.MakeSnapshot("default");
        R.services.battleService.StartCrusadeBattle(crusadeBattle);
        StartCurrentProfileBattle();
    }

    public void StartTutorialBattle(Balance.TutorialActions.TutorialBattleStartContext battleContext)
    {
        StartTutorialBattleScene(battleContext);
    }

    private IEnumerator SyncProfileAndStartCurrentProfileBattle()
    {
        yield return R.sessionController.SyncBlocking();
        StartCurrentProfileBattle();
    }

    public void StartCampaignBattle(List<int> playerSquad, StageLevel level)
	{
        var campaignBattle = new CampaignBattle();
        campaignBattle.PlayerSquad = playerSquad;
        campaignBattle.LevelDetail = level.LevelRef;
		R.services.battleService.StartCampaignBattle(campaignBattle);
        R.profile.MakeSnapshot("default");
        StartCurrentProfileBattle();
	}

    public void StartChallengeBattle(List<int> playerSquad, string name, int level)
    {
        var challengeBattle = new ChallengeBattle();
        challengeBattle.PlayerSquad = playerSquad;
        challengeBattle.Name = name;
        challengeBattle.Level = level;
        R.services.battleService.StartChallengeBattle(challengeBattle);
        R.profile.MakeSnapshot("default");
        StartCurrentProfileBattle();
    }

    /// <summary>
    /// Returns false with no side effects when CheckConditions fails. Otherwise it runs one ticket
    /// battle per requested battle and applies each one right after it, keyed by the current
    /// battle's hash code. For example, amount 3 runs three battles and reports 3 consumed tickets.
    /// No battle scene is loaded; only the trips result window opens.
    /// </summary>
    public bool StartCampaignAutoBattle(StageLevel level, int amount)
    {
        if (!CheckConditions(level, amount))
        {
            return false;
        }

        R.profile.MakeSnapshot("default");

        var consumedTickets = 0;

        while (amount > 0)
        {
            amount--;
            consumedTickets++;
            var campaignBattle = new CampaignBattle();
            campaignBattle.LevelDetail = level.LevelRef;
            campaignBattle.AutoBattle = true;
            R.services.battleService.PerformCampaignTicketBattle(campaignBattle);
            R.services.progressService.ApplyCampaignAutoBattle(CurrentBattle.GetHashCode());
        }

        StartCoroutine(OnFinishCampaignAutoBattle(consumedTickets));

        return true;
    }

    /// <summary>
    /// Plays a stored battle with no service call and no snapshot. A manual battle replays its
    /// recorded input events and result; otherwise only a copy of the stored result is passed on.
    /// </summary>
    public void StartReplayBattle(BattleReplay battleReplay)
    {
        var battleFieldBattle = new BattleFieldBattle();
        battleFieldBattle.battleInfo = battleReplay.BattleInfo.Copy();
        if (battleReplay.ManualBattle != null)
        {
            battleFieldBattle.replayEvents = battleReplay.ManualBattle.inputBattleEvents;
            battleFieldBattle.replayBattleResult = battleReplay.ManualBattle.Result;
        }
        else
        {
            battleFieldBattle.replayBattleResult = battleReplay.BattleInfo.Result.Copy();
        }
        StartBattleScene(battleFieldBattle);
    }

    /// <summary>
    /// autoBattlesCount 0 means a single manual battle. When a rule fails, the method returns false
    /// and may show an offer or a dialog.
    /// </summary>
    public bool CheckConditions(StageLevel level, int autoBattlesCount = 0)
    {
        var levelRef = level.LevelRef;
        // When elite attempts are used up, the check always fails. The confirm dialog resets
        // attempts only after the currency check passes, so the player must start the battle again
        // after a reset. When no resets are left, a higher VIP status is offered instead.
        if (levelRef.Mode == Mode.Elite && level.Attempts >= B.gameSettings.campaign.eliteAttemps)
        {
            if (level.ResetAttempts < B.gameSettings.vip[R.profile.VipStatus].resetEliteLevelTimes)
            {
                MessageBox.ShowConfirmMessage(LC.T("reset_elite_attempts", B.gameSettings.campaign.GetEliteResetPrice(level.ResetAttempts).Amount),
                    () =>
                    {
                        if (StoreWindow.CheckHasEnoughCurrency(B.gameSettings.campaign.GetEliteResetPrice(level.ResetAttempts)))
                        {
                            R.services.progressService.ResetEliteLevelAttempts(level.LevelRef.Stage, level.LevelRef.Level);
                        }
                    },
                    () => { });
            }
            else
            {
                VipStatusOffers.OfferHigherVipStatusIfAvailable(bf => bf.resetEliteLevelTimes > level.ResetAttempts, B.gameSettings.vip[R.profile.VipStatus].resetEliteLevelTimes > 0);
            }
            return false;
        }

        // Running more than one trip at once needs a VIP level that allows quick trips.
        if (autoBattlesCount > 0 && !B.gameSettings.vip[R.profile.VipStatus.Status].canUseQuickTrips && autoBattlesCount > 1)
        {
            VipStatusOffers.OfferHigherVipStatusIfAvailable(b => b.canUseQuickTrips);
            return false;
        }

        if (!BuyTicketsWindow.CheckHasEnoughTickets(autoBattlesCount))
        {
            return false;
        }

        // Energy is charged for every battle, and a manual start counts as one. A stage price of 6
        // with 5 trips therefore needs 30.
        var count = autoBattlesCount == 0 ? 1 : autoBattlesCount;
        if (!BuyEnergyWindow.CheckHasEnoughEnergy(levelRef.stageRef.GetEnergyTotalPrice(levelRef.Mode) * count))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Copies the profile's current battle so the battle field works on its own copy.
    /// </summary>
    private void StartCurrentProfileBattle(StartBattleOptions options = StartBattleOptions.None)
    {
        var battleFieldBattle = new BattleFieldBattle();
        battleFieldBattle.battleInfo = CurrentBattle.Copy();
        StartBattleScene(battleFieldBattle, options);
    }

    /// <summary>
    /// Marks the battle as in progress before loading. Player card assets are always preloaded; the
    /// per-type branches then choose the starting background and add backgrounds and enemy assets.
    /// </summary>
    private void StartBattleScene(BattleFieldBattle battleFieldBattle, StartBattleOptions options = StartBattleOptions.None)
    {
        IsBattleInProgress = true;
        var battleInfo = battleFieldBattle.battleInfo;
        var preloadContent = new BattleFieldPreloadContent
        {
            backgrounds = new List<Background>(),
            assetRefs = new List<AssetRef>(),
        };
        foreach (var card in battleInfo.PlayerCards)
        {
            card.card.GetAssetRefsToPreload(ref preloadContent.assetRefs);
        }

		// Campaign: the background comes from the current wave. Backgrounds and card assets of all
		// waves are preloaded, so later waves need no loading.
		if (battleInfo.Type == NetworkProtocol.Battle.BattleType.kCampaign)
		{
		    var waveIndex = battleInfo.Context.CampaignContext.CurrentWave;
		    var battleDetails = battleInfo.Source.CampaignBattle.LevelDetail.campaignLevel.waves[waveIndex];
		    battleFieldBattle.background = battleDetails.background;
            foreach (var wave in battleInfo.Source.CampaignBattle.LevelDetail.campaignLevel.waves)
            {
                preloadContent.backgrounds.Add(wave.background);
                foreach (var card in wave.cards)
                {
                    card.card.GetAssetRefsToPreload(ref preloadContent.assetRefs);
                }
            }
		}
		else if (battleInfo.Type == NetworkProtocol.Battle.BattleType.kChallenge)
		{
		    // Challenge: the challenge is found by name and its level by index. When the current
		    // wave uses infinite cards, fixed card assets are skipped for all waves and the wave
		    // generator's assets are preloaded instead.
		    var waveIndex = battleInfo.Context.ChallengeBattleContext.CurrentWave;
            var challenge = battleInfo.Source.ChallengeBattle;
		    var currentChallenge = B.gameSettings.challenges.Find(x => x.name == challenge.Name);
		    var level = currentChallenge.levels[challenge.Level];
		    var battleDetails = level.waves[waveIndex];
		    battleFieldBattle.background = battleDetails.background;
			foreach (var wave in level.waves)
            {
				preloadContent.backgrounds.Add(wave.background);
				if (!battleDetails.infiniteCards)
				{
					foreach (var card in wave.cards)
					{
						card.card.GetAssetRefsToPreload(ref preloadContent.assetRefs);
					}
				}
            }

			if (battleDetails.infiniteCards)
			{
				battleDetails.cardWavesGenerator.GetAssetRefsToPreload(ref preloadContent.assetRefs);
			}
		}
		else if (battleInfo.Type == NetworkProtocol.Battle.BattleType.kArena)
		{
			preloadContent.backgrounds.Add(B.battleSettings.ArenaBackground);
			battleFieldBattle.background = B.battleSettings.ArenaBackground;
		}
		else if (battleInfo.Type == NetworkProtocol.Battle.BattleType.kCrusade)
		{
		    // A crusade background comes from the crusade entry at the rival index.
		    var bgRef = B.gameSettings.crusade.entries[battleInfo.Source.CrusadeBattle.RivalIdx].background;
			preloadContent.backgrounds.Add(bgRef);
		    battleFieldBattle.background = bgRef;
        }
		else
		{
			// Any other type, such as a test battle, uses the default background.
			preloadContent.backgrounds.Add(B.battleSettings.DefaultBackground);
			battleFieldBattle.background = B.battleSettings.DefaultBackground;
		}
        // A following wave reuses the BattleField already loaded and starts with no loading screen
        // and no preloading.
        if (options.IsOptionSet(StartBattleOptions.NextWave))
        {
            var battleField = FindObjectOfType<BattleField>();
            battleField.StartBattle(battleFieldBattle);
            return;
        }
        // After the scene loads on top, this callback finds its BattleField and lets the loading
        // screen run the preload-and-start coroutine.
        SingletonComponent<LoadingManager>.Instance.LoadSceneOnTop("battle",
            () =>
            {
                var battleField = FindObjectOfType<BattleField>();
                SingletonComponent<LoadingManager>.Instance.RunLoadingScreen(
                    battleField.PreloadAndStartBattle(preloadContent, battleFieldBattle));
            }, "battle_init");
    }

    /// <summary>
    /// Both tutorial decks are generated here only to collect card asset refs; the battle field
    /// receives the tutorial context itself.
    /// </summary>
    private void StartTutorialBattleScene(Balance.TutorialActions.TutorialBattleStartContext battleContext)
    {
		IsBattleInProgress = true;
        var preloadContent = new BattleFieldPreloadContent
        {
            backgrounds = new List<Background> { battleContext.battleDetails.background },
            assetRefs = new List<AssetRef>()
        };
		var battleFieldBattle = new BattleFieldBattle();
        battleFieldBattle.tutorialContext = battleContext;
        battleFieldBattle.background = battleContext.battleDetails.background;
		foreach (var card in battleContext.battleDetails.GeneratePlayerDeck().CardsWithStates)
		{
		    card.instance.card.GetAssetRefsToPreload(ref preloadContent.assetRefs);
		}
		foreach (var card in battleContext.battleDetails.GenerateEnemyDeck().CardsWithStates)
		{
		    card.instance.card.GetAssetRefsToPreload(ref preloadContent.assetRefs);
		}
        SingletonComponent<LoadingManager>.Instance.LoadSceneOnTop("battle",
            () =>
            {
                var battleField = FindObjectOfType<BattleField>();
                SingletonComponent<LoadingManager>.Instance.RunLoadingScreen(
                    battleField.PreloadAndStartBattle(preloadContent, battleFieldBattle));
            }, "battle_init");
    }

    /// <summary>
    /// A test battle reloads the test scene. Other known types close the battle scene and switch
    /// back to menu music. With no current battle, the error is logged and the scene is closed
    /// anyway; an unknown type throws.
    /// </summary>
    public void OnBattleRetreat()
    {
        IsBattleInProgress = false;
        if (CurrentBattle != null)
        {
            switch (CurrentBattle.Type)
            {
                case BattleType.kTest:
                    SingletonComponent<LoadingManager>.Instance.LoadScene(kBattleTestScene);
                    break;
                case BattleType.kCampaign:
                case BattleType.kArena:
                case BattleType.kCrusade:
                case BattleType.kChallenge:
                    SingletonComponent<LoadingManager>.Instance.UnloadCurrentScene();
                    SingletonComponent<GameAudio>.Instance.PlayMenuMusic();
                    break;
                default:
                    throw new Exception($"Unknown battle type: {CurrentBattle.Type}");
            }
        }
        else
        {
            LogModule<LogModuleConfigs.Global>.e("Currnet battle is null");
            SingletonComponent<LoadingManager>.Instance.UnloadCurrentScene();
            SingletonComponent<GameAudio>.Instance.PlayMenuMusic();
        }
    }

    public void OnReplayFinish(BattleInfo battleInfo, BattleResult battleResult)
    {
        StartCoroutine(OnReplayFinishRoutine(battleInfo, battleResult));
    }

    /// <summary>
    /// The flag is cleared before the delay. Arena replays open a replay preview, crusade replays
    /// open the crusade window, and all others open the standard window.
    /// </summary>
    private IEnumerator OnReplayFinishRoutine(BattleInfo battleInfo, BattleResult battleResult)
    {
        IsBattleInProgress = false;
        yield return new WaitForSeconds(B.battleSettings.battleFinishDelay);

        if (battleInfo.Type == BattleType.kArena)
        {
            var replayCompleteWindow = Scene.Instantiate<ReplayPreviewWindow>(B.resources.windows.replayCompleteWindowPrefab);
            replayCompleteWindow.InitReplayResult(battleInfo);
            yield break;
        }
        else if (battleInfo.Type == BattleType.kCrusade)
        {
            var wnd = Scene.Instantiate<LevelCompleteWindow>(B.resources.windows.crusadeBattleCompleteWindowPrefab);
            wnd.Init(battleInfo, battleResult, false, true);
            yield break;
        }
        var battleCompleteWindow = Scene.Instantiate<LevelCompleteWindow>(B.resources.windows.battleCompleteWindowPrefab);
        battleCompleteWindow.Init(battleInfo, battleResult, false, true);
    }

    /// <summary>
    /// The result is sent to the service before the flag is cleared and the result window is
    /// scheduled.
    /// </summary>
    public void OnAutoBattleFinish(BattleInfo battleInfo, BattleResult battleResult)
    {
        R.services.battleService.FinishAutoBattle(battleResult);
        IsBattleInProgress = false;
        StartCoroutine(OnAutoBattleFinishRoutine(battleInfo, battleResult));
    }

    private IEnumerator OnAutoBattleFinishRoutine(BattleInfo battleInfo, BattleResult battleResult)
    {
        yield return new WaitForSeconds(B.battleSettings.battleFinishDelay);
        if (battleInfo.Type == BattleType.kArena)
        {
            var arenaWnd = Scene.Instantiate<LevelArenaCompleteWindow>(B.resources.windows.arenaBattleCompleteWindowPrefab);
            arenaWnd.Init(battleInfo, battleResult, false);
            yield break;
        }
        var wnd = Scene.Instantiate<LevelCompleteWindow>(B.resources.windows.battleCompleteWindowPrefab);
        wnd.Init(battleInfo, battleResult, false, true);
    }

    /// <summary>
    /// After the service is told of the manual battle, this dispatches on the profile's current
    /// battle type; a type with no case throws.
    /// </summary>
    public void OnManualBattleFinish(ManualBattle manualBattle, BattleInfo battleInfo)
    {
        R.services.battleService.FinishManualBattle(manualBattle);
        IsBattleInProgress = false;
        switch (CurrentBattle.Type)
        {
            case BattleType.kTest:
                StartCoroutine(OnFinishTestBattle());
                break;
            case BattleType.kCampaign:
                StartCoroutine(OnFinishCampaignBattle());
                break;
            case BattleType.kCrusade:
                StartCoroutine(OnFinishCrusadeBattle());
                break;
            case BattleType.kChallenge:
                StartCoroutine(OnFinishChallengeBattle());
                break;
            default:
                throw new Exception($"Unknown battle type: {CurrentBattle.Type}");
        }
    }

    /// <summary>
    /// Only clears the flag; no result is sent and no window is opened here.
    /// </summary>
    public void OnTutorialBattleFinish(BattleResult battleResult)
    {
        IsBattleInProgress = false;
    }

    private IEnumerator OnFinishTestBattle()
    {
        yield return new WaitForSeconds(B.battleSettings.battleFinishDelay);
        var wnd = Scene.Instantiate<LevelCompleteWindow>(B.resources.windows.battleCompleteWindowPrefab);
		// Closing the window reloads the test scene; Init receives no battle info.
		wnd.onClose += ()=> SingletonComponent<LoadingManager>.Instance.LoadScene(kBattleTestScene);
        wnd.Init(null, CurrentBattle.Result, true, false);
    }

    /// <summary>
    /// Starts a session sync without waiting for it, then opens the trips window with the ticket
    /// count.
    /// </summary>
    private IEnumerator OnFinishCampaignAutoBattle(int consumedTickets)
    {
        R.sessionController.Sync();
        var wnd = Scene.Instantiate<LevelCompleteByTripsWindow>(B.resources.windows.battleByTripsCompleteWindowPrefab);
        wnd.Init(consumedTickets);
        yield break;
    }

    private IEnumerator OnFinishCampaignBattle()
    {
        var battleInfo = CurrentBattle;
        // A null result means the battle continues with another wave, which starts in the current
        // scene.
        if (battleInfo.Result == null)
        {
            StartCurrentProfileBattle(StartBattleOptions.NextWave);
            yield break;
        }
        R.services.progressService.ApplyCampaignBattle(battleInfo.GetHashCode());
        // Time spent syncing counts toward the finish delay. With a 2 s delay and a 0.5 s sync, it
        // waits 1.5 s more; a sync longer than the delay adds no real wait.
        var startTime = Time.unscaledTime;
        yield return R.sessionController.Sync();
        yield return new WaitForSeconds(B.battleSettings.battleFinishDelay - (Time.unscaledTime - startTime));
        var wnd = Scene.Instantiate<LevelCompleteWindow>(B.resources.windows.battleCompleteWindowPrefab);
        var campaignBattle = battleInfo.Source.CampaignBattle;
        var canRestart = campaignBattle.LevelDetail.mapEntry.replayable;
        // Restart is offered when the level is replayable or the battle was not won.
        wnd.Init(battleInfo, battleInfo.Result, canRestart || battleInfo.Result.ResultCode != BattleResultCode.kWin, true);
    }

    private IEnumerator OnFinishChallengeBattle()
    {
        var battleInfo = CurrentBattle;
        // A null result continues with the next wave, as in the campaign.
        if (battleInfo.Result == null)
        {
            StartCurrentProfileBattle(StartBattleOptions.NextWave);
            yield break;
        }
        R.services.progressService.ApplyChallengeBattle(battleInfo.GetHashCode());
        var startTime = Time.unscaledTime;
        yield return R.sessionController.Sync();
        yield return new WaitForSeconds(B.battleSettings.battleFinishDelay - (Time.unscaledTime - startTime));
        var challengeName = battleInfo.Source.ChallengeBattle.Name;
        var challenge = B.gameSettings.challenges.Find(x => x.name == challengeName);
        // Eggs-of-fate challenges get their own result window.
        if (challenge.type == Challenge.Type.EggsOfFate)
        {
            var wnd = Scene.Instantiate<LevelEggsCompleteWindow>(B.resources.windows.eggsBattleCompleteWindowPrefab);
            wnd.Init(battleInfo, battleInfo.Result, false);
        }
        else
        {
            var wnd = Scene.Instantiate<LevelCompleteWindow>(B.resources.windows.battleCompleteWindowPrefab);
            wnd.Init(battleInfo, battleInfo.Result, false, true);
        }
    }

    private IEnumerator OnFinishCrusadeBattle()
    {
        // With no wave check here, a crusade result is applied at once.
        var battleInfo = CurrentBattle;
        R.services.progressService.ApplyCrusadeBattle(battleInfo.GetHashCode());
        var startTime = Time.unscaledTime;
        yield return R.sessionController.Sync();
        yield return new WaitForSeconds(B.battleSettings.battleFinishDelay - (Time.unscaledTime - startTime));
        var wnd = Scene.Instantiate<LevelCompleteWindow>(B.resources.windows.crusadeBattleCompleteWindowPrefab);
        wnd.Init(battleInfo, battleInfo.Result, false, true);
    }
}
