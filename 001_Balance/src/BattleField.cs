/*
 * Runs a battle on screen by stepping a simulator on a fixed timer and replaying its output events
 * through animators in the frame loop. Preload must finish before StartBattle, because
 * SetBattleground walks the background dictionary that Preload creates. StartBattle builds the
 * simulator, player, heroes and animators, then schedules Simulate every 0.1 seconds. Simulate
 * feeds one step with player input (manual battles) or recorded input (replays) and queues the
 * resulting events with their tick. Update drains that queue into battlePlayer, and once the
 * simulator reports completion it hands the result to the battle controller once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using Balance;
using NetworkProtocol.Battle;
using Balance.TutorialActions;

public class BattleFieldPreloadContent {
	public List<Background> backgrounds;
	public List<AssetRef> assetRefs;
}

/// <summary>
/// Describes one battle to start; a null battleInfo marks a tutorial battle, which StartBattle and
/// Update route separately.
/// </summary>
public class BattleFieldBattle {
	public BattleInfo battleInfo;
	public TutorialBattleStartContext tutorialContext;
	public InputSimEvents<BattleEvent> replayEvents;
	public BattleResult replayBattleResult;
	public Background background;

	/// <summary>
	/// A battle counts as a replay only by having a stored result; replayEvents may still be null.
	/// </summary>
	public bool IsReplay {
		get { return replayBattleResult != null; }
	}

	public bool IsAutoBattle {
		get {
			// Tutorial battles are never auto battles, whatever battleInfo says.
			if (tutorialContext != null) {
				return false;
			}
			return battleInfo.IsAutoBattle;
		}
	}

	public bool IsReplayOrAutoBattle {
		get { return IsReplay || IsAutoBattle; }
	}

	public bool IsAutoUseSkillEnabledForManualBattle {
		get { return battleInfo != null && battleInfo.AutoUseSkill; }
		// Without battleInfo the assignment is dropped, and the getter keeps returning false.
		set {
			if (battleInfo != null) {
				battleInfo.AutoUseSkill = value;
			}
		}
	}
}

public class BattleField : MonoBehaviour, IBattlePlayer, ITutorialBattleField {
	private class Log : LogModule<LogModuleConfigs.BattleField> {
	}

	/// <summary>
	/// Stamps each simulator output event with the tick reached after the step that produced it,
	/// for log timestamps.
	/// </summary>
	private class TimedBattleEvent {
		public int tick;
		public BattleEvent battleEvent;
	}

	private BattleSimulator battleSimulator;
	private SimulatorPlayer<BattleSimContext, BattleEvent, BattlePlayerSimContext> battlePlayer;
	/// <summary>
	/// Input recorded during a manual battle, keyed by tick; it becomes the ManualBattle input when
	/// the battle ends.
	/// </summary>
	public InputSimEvents<BattleEvent> simulatedInputEvents;

	[SerializeField]
	protected BattleHero heroPrefab;

	[SerializeField]
	protected BattleAnimators animatorsPrefab;

	[SerializeField]
	protected BattleLines battleLines;

	[SerializeField]
	protected BattleFieldUI UI;

	private BattleAnimators animatorsInstance;
	private BattleFieldBattle battleFieldBattle;
	private List<BattleEvent> battleEventsToInject;
	private List<TimedBattleEvent> battleEventsToAnimate;
	private HashSet<Type> battleEventTypesExcludedFromLog;
	private bool simulating;
	private bool isPaused;

	private Dictionary<Background, BattleBackground> instantiatedBackgrounds;
	private List<BattleHero> battleHeroes;

	BattleSimulator ITutorialBattleField.battleSimulator {
		get { return battleSimulator; }
	}

	BattleSimContext ITutorialBattleField.battleSimContext {
		get { return battleSimContext; }
	}

	int ITutorialBattleField.currentWave {
		// Yields 0 when there is no battleInfo or no campaign context.
		get { return battleFieldBattle != null && battleFieldBattle.battleInfo != null && battleFieldBattle.battleInfo.Context.CampaignContext != null ? battleFieldBattle.battleInfo.Context.CampaignContext.CurrentWave : 0; }
	}

	void ITutorialBattleField.PauseSimulator() {
		// Pausing only stops Simulate from stepping; Update still plays events already queued.
		isPaused = true;
	}

	void ITutorialBattleField.ResumeSimulator() {
		isPaused = false;
	}

	public BattleSimContext battleSimContext {
		get { return battleSimulator.SimContext; }
	}

	public BattlePlayerSimContext battlePlayerSimContext { get { return battlePlayer.PlayerSimContext; } }
	public bool IsBattleStarted { get; private set; }

	private void Awake() {
		UI.fightPanel.battlePlayer = this;
	}

	public IEnumerator PreloadAndStartBattle(BattleFieldPreloadContent preloadContent, BattleFieldBattle battleFieldBattle) {
		SingletonComponent<GameAudio>.Instance.PlayBattleMusic();
		yield return StartCoroutine(Preload(preloadContent));
		StartBattle(battleFieldBattle);
	}

	/// <summary>
	/// Backgrounds that are already instantiated are destroyed and instantiated again, so
	/// every listed background ends up as a fresh, inactive instance. Unlisted ones stay in the
	/// dictionary, hidden.
	/// </summary>
	public IEnumerator Preload(BattleFieldPreloadContent preloadContent) {
		yield return preloadContent.assetRefs.InjectAssetReferencesCoroutine();

		// On reuse, every existing background is hidden first, so none stays visible from a
		// previous battle.
		if (instantiatedBackgrounds == null) instantiatedBackgrounds = new Dictionary<Background, BattleBackground>();
		else {
			foreach (var battleback in instantiatedBackgrounds) {
				battleback.Value.gameObject.SetActive(false);
			}
		}
		for (int i = 0; i < preloadContent.backgrounds.Count; i++) {
			var background = preloadContent.backgrounds[i];
			if (instantiatedBackgrounds.ContainsKey(background)) {
				var instantiatedBackground = instantiatedBackgrounds[background];
				Destroy(instantiatedBackground.gameObject);
				instantiatedBackgrounds.Remove(background);
			}

			var instantiated = B.battleSettings.InstantiateBackround(background);
			instantiated.gameObject.SetActive(false);
			instantiatedBackgrounds.Add(background, instantiated);
		}
	}

	public void StartBattle(BattleFieldBattle battleFieldBattle) {
		// IsBattleStarted stays false for the whole setup and turns true only at the end.
		IsBattleStarted = false;
		// DestroyImmediate removes the previous battle's animators right away, before the new
		// instance is created.
		if (animatorsInstance) {
			DestroyImmediate(animatorsInstance.gameObject);
			animatorsInstance = null;
		}
		animatorsInstance = Instantiate(animatorsPrefab);
		battleSimulator = new BattleSimulator();
		battlePlayer = new SimulatorPlayer<BattleSimContext, BattleEvent, BattlePlayerSimContext>();
		simulatedInputEvents = new InputSimEvents<BattleEvent>();
		battleEventTypesExcludedFromLog = new HashSet<Type>();
		battleEventTypesExcludedFromLog.Add(typeof(BattleTimeLeftEvent));
		battleEventsToInject = new List<BattleEvent>();
		battleEventsToAnimate = new List<TimedBattleEvent>();

		this.battleFieldBattle = battleFieldBattle;
		// Needs Preload to have run, or instantiatedBackgrounds is still null.
		SetBattleground(battleFieldBattle.background);

		battleSimulator.SetupHandlers();
		if (battleFieldBattle.battleInfo != null) {
			battleSimulator.SetupBattleSimContext(battleFieldBattle.battleInfo);
		} else {
			battleSimulator.SetupTutorialBattleSimContext(battleFieldBattle.tutorialContext);
		}

		UI.Init(battleFieldBattle);

		// Shows pause for replays and manual battles outside tutorials; e.g. an auto battle being
		// replayed shows it, a live auto battle does not.
		UI.ShowPauseButton(battleFieldBattle.tutorialContext == null && (battleFieldBattle.IsReplay || !battleFieldBattle.IsAutoBattle));

		var simContext = new BattlePlayerSimContext(battleSimulator.SimContext);

		// Heroes from a previous battle are deactivated and forgotten before a new list is made.
		if (battleHeroes != null) {
			foreach (var hero in battleHeroes) {
				hero.SetActive(false);
			}

			battleHeroes.Clear();
		}

		battleHeroes = new List<BattleHero>();

		// Player cards are spawned before enemy cards, and each card id is mapped to its hero in
		// the player context.
		foreach (BattleCard card in battleSimulator.SimContext.playerCards) {
			BattleHero hero = InstantiateBattleHero(card);
			simContext.cards.Add(card.id, hero);
		}

		foreach (BattleCard card in battleSimulator.SimContext.enemyCards) {
			BattleHero hero = InstantiateBattleHero(card);
			simContext.cards.Add(card.id, hero);
		}

		// Animators receive events in this order: the prefab's animators, then the fight panel,
		// then the UI.
		foreach (var animator in this.animatorsInstance.Animators) {
			InitAnimator(animator);
			this.battlePlayer.SimEventAnimators.Add(animator);
		}
		battlePlayer.SimEventAnimators.Add(UI.fightPanel);
		battlePlayer.SimEventAnimators.Add(UI);
		this.battlePlayer.SetPlayerSimContext(simContext);
		UI.fightPanel.SetActiveSkills();
		GC.Collect();

		// Timer-driven at 0.1 s regardless of frame rate; the first step runs immediately.
		InvokeRepeating("Simulate", 0f, 0.1f);
		if (battleFieldBattle.IsReplayOrAutoBattle) {
			UI.fightPanel.DisableAllSkillButtons();
		}
		else {
			UI.fightPanel.ResetSkillButtonsState();
		}

		// Setting simulating last lets Update start consuming events only after setup is complete.
		simulating = true;
		Input.multiTouchEnabled = true;
		IsBattleStarted = true;
	}

	public void SetBattleground(Background back) {
		foreach (var bb in instantiatedBackgrounds) {
			var bbObj = bb.Value.gameObject;
			if (bb.Key.Equals(back)) {
				bbObj.SetActive(true);
				// Taking the absolute scale first makes the mirror sign idempotent: a current x
				// scale of -2 becomes 2 unless the background is mirrored.
				bbObj.transform.SetScaleX(Mathf.Abs(bbObj.transform.localScale.x) * (!back.mirrrored ? 1 : -1));
			}
			else {
				bbObj.SetActive(false);
			}
		}
	}

	private BattleHero InstantiateBattleHero(BattleCard card) {
		BattleHero hero = Scene.poolManager.Get(heroPrefab);
		hero.transform.SetParent(transform);
		hero.transform.localScale = Vector3.one * (float)B.battleSettings.GetHeroScale(card.battleFieldPosition.halfWidth);
		hero.Init(card.cardInstance, new BattleCardPlayerContext(card, battleLines, battleSimContext.IsEnemy(card)));
		battleHeroes.Add(hero);
		return hero;
	}

	/// <summary>
	/// Gives animators data they need from the simulator before playback starts.
	/// </summary>
	private void InitAnimator(BattleEventAnimator animator) {
		var showDamageAnimator = animator as ShowDamageAnimator;
		if (showDamageAnimator != null) {
			foreach (var card in battleSimulator.SimContext.allCards) {
				// The damage range is widened from the animator's initial min and max to cover
				// each card's larger of physical and magic damage.
				var dmg = Math.Max(card.stats.physDamage, card.stats.magicDamage);
				if (showDamageAnimator.minDamage > dmg) {
					showDamageAnimator.minDamage = dmg;
				}

				if (showDamageAnimator.maxDamage < dmg) {
					showDamageAnimator.maxDamage = dmg;
				}
			}
			// Keeps the range non-empty: if every card deals 50, min stays 50 and max becomes 51.
			if (showDamageAnimator.maxDamage == showDamageAnimator.minDamage) {
				showDamageAnimator.maxDamage++;
			}
		}

		var heroCloneAnimator = animator as HeroCloneAnimator;
		if (heroCloneAnimator != null) {
			// Lets clone events spawn a hero mid-battle and register it under the new card id, as
			// StartBattle does for initial cards.
			heroCloneAnimator.createBattleHero = (cardId) => {
				BattleCard card = battleSimulator.SimContext.GetBattleCard(cardId);

				BattleHero hero = InstantiateBattleHero(card);
				battlePlayer.PlayerSimContext.cards.Add(card.id, hero);
			};
		}
	}

	private void Simulate() {
		if (isPaused) {
			return;
		}
		// The tick this step will reach, used as the key for recorded and replayed input.
		int eventTick = battleSimulator.SimContext.tick + BattleSimulator.kDeltaTick;

		List<BattleEvent> incomingEvents = null;
		// In manual battles, queued input is recorded with the random generator's invoke count,
		// but only when there is any input.
		if (!battleFieldBattle.IsReplayOrAutoBattle) {
			if (battleEventsToInject.Count != 0) {
				simulatedInputEvents.events.Add(eventTick, new List<BattleEvent>(battleEventsToInject));
				simulatedInputEvents.randomInvokeCount.Add(eventTick, battleSimulator.SimContext.random.NumberOfInvokes);
			}
			incomingEvents = new List<BattleEvent>(battleEventsToInject);
			battleEventsToInject.Clear();

		} else if (battleFieldBattle.IsReplay && battleFieldBattle.replayEvents != null && battleFieldBattle.replayEvents.events.ContainsKey(eventTick)) {
			incomingEvents = battleFieldBattle.replayEvents.events[eventTick];
			if (battleSimulator.SimContext.random.NumberOfInvokes != battleFieldBattle.replayEvents.randomInvokeCount[eventTick]) {
				Log.e("Incorrect random invoke count: {0} must be {1}", battleSimulator.SimContext.random.NumberOfInvokes, battleFieldBattle.replayEvents.randomInvokeCount[eventTick]);
			}
		}

		// Live auto battles, and replay ticks without recorded input, step with the empty event
		// set.
		IEnumerable<BattleEvent> simEvents = battleSimulator.Tick(BattleSimulator.kDeltaTick, incomingEvents ?? Simulator<BattleSimContext, BattleEvent>.EmptyEvents);
		foreach (BattleEvent ev in simEvents) {
			battleEventsToAnimate.Add(new TimedBattleEvent {
				tick = battleSimulator.SimContext.tick,
				battleEvent = ev
			});
		}

		// Only the timer stops here; Update handles the finish after playing the remaining events.
		if (battleSimulator.SimContext.IsBattleCompleted) {
			CancelInvoke("Simulate");
		}
	}

	/// <summary>
	/// Ignored in replays and auto battles; otherwise queued until the next Simulate step.
	/// </summary>
	public void InjectBattleEvents(params BattleEvent[] playerSimEvents) {
		if (!battleFieldBattle.IsReplayOrAutoBattle) {
			battleEventsToInject.AddRange(playerSimEvents);
		}
	}

	private void Update() {
		if (!simulating) {
			return;
		}

		// Plays every event queued since the last frame, in simulation order, then empties the
		// queue.
		foreach (var ev in battleEventsToAnimate) {
			if (B.battleSettings.LogsEnabled) {
				var logable = ev.battleEvent as ILogable;
				if (logable != null) {
					// The log time comes from the event's tick, not from the frame time.
					Log.i("{0} ev: {1}", TickHelpers.TicksToSeconds(ev.tick), logable.Log(battleSimContext));
				}
			}
			battlePlayer.Play(ev.battleEvent);
		}
		battleEventsToAnimate.Clear();

		if (battleSimulator.SimContext.IsBattleCompleted) {
			Input.multiTouchEnabled = false;
			// Clearing simulating makes the finish below run only once.
			simulating = false;

			if (battleFieldBattle.battleInfo != null) {
				if (battleFieldBattle.IsReplay) {
					// A replay reports its stored result, not a freshly computed one.
					R.battleController.OnReplayFinish(battleFieldBattle.battleInfo, battleFieldBattle.replayBattleResult);
				} else if (battleFieldBattle.IsAutoBattle) {
					R.battleController.OnAutoBattleFinish(battleFieldBattle.battleInfo, battleSimulator.GetBattleResult());
				} else {
					// A manual battle reports its recorded input together with the simulator's
					// result.
					ManualBattle manualBattle = new ManualBattle();
					manualBattle.inputBattleEvents = this.simulatedInputEvents;
					manualBattle.Result = battleSimulator.GetBattleResult();
					R.battleController.OnManualBattleFinish(manualBattle, battleFieldBattle.battleInfo);
				}
			} else {
				R.battleController.OnTutorialBattleFinish(battleSimulator.GetBattleResult());
			}
		}
	}

	private void OnDisable() {
		// Stops stepping when disabled; simulating is left as it was.
		CancelInvoke("Simulate");
	}
}
