/*
 * Shows the two sides of an arena battle, with their decks and win or lose flags, in one of two
 * modes. Init prepares a preview of a stored replay, with a button that closes this window and
 * starts the replay battle. InitReplayResult shows the result after a replay, with a close button.
 * Closing in that mode unloads the current scene and switches back to menu music.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReplayPreviewWindow : ControlModal {
	[SerializeField]
	protected RivalPlateControl attackerInfo;
	[SerializeField]
	protected RivalPlateControl defenderInfo;
	[SerializeField]
	protected SquadPlate attackerDeck;
	[SerializeField]
	protected SquadPlate defenderDeck;
	[SerializeField]
	protected GameObject attackerFlagWin;
	[SerializeField]
	protected GameObject attackerFlagLose;
	[SerializeField]
	protected GameObject defenderFlagWin;
	[SerializeField]
	protected GameObject defenderFlagLose;

	[SerializeField]
	protected Button replayButton;
	[SerializeField]
	protected Button closeButton;

	private NetworkProtocol.Battle.BattleReplay replay;

	/// <summary>
	/// Set only by InitReplayResult; DoClose reads it to decide whether to leave the battle scene.
	/// </summary>
	private bool unloadTopScene;

	public void Init (NetworkProtocol.Battle.BattleReplay replay) {
		this.replay = replay;
		SetBattleInfo (replay.BattleInfo);

		GameObjectExtensions.SetActive (replayButton, true);
		GameObjectExtensions.SetActive (closeButton, false);
	}

	public void InitReplayResult (NetworkProtocol.Battle.BattleInfo battleInfo) {

		GameObjectExtensions.SetActive (replayButton, false);
		GameObjectExtensions.SetActive (closeButton, true);

		SetBattleInfo (battleInfo);

		unloadTopScene = true;
	}

	protected override void DoClose () {
		base.DoClose ();

		if (unloadTopScene) {
			SingletonComponent<LoadingManager>.Instance.UnloadCurrentScene ();
			SingletonComponent<GameAudio>.Instance.PlayMenuMusic ();
		}
	}

	private void SetBattleInfo (NetworkProtocol.Battle.BattleInfo battleInfo) {
		// A side's player plate is updated only when that side is present; otherwise the plate
		// keeps its current contents.
		if (battleInfo.Context.ArenaBattleContext.Attacker != null) {
			attackerInfo.playerInfo = battleInfo.Context.ArenaBattleContext.Attacker;
		}

		if (battleInfo.Context.ArenaBattleContext.Defender != null) {
			defenderInfo.playerInfo = battleInfo.Context.ArenaBattleContext.Defender;
		}

		attackerDeck.Init (battleInfo.Context.ArenaBattleContext.PlayerDeck);
		defenderDeck.Init (battleInfo.Context.ArenaBattleContext.EnemyDeck);

		// With no result, the attacker counts as the winner and an error is logged; the defender's
		// flags always mirror the attacker's.
		bool attackerWin = true;

		if (battleInfo.Result != null) {
			attackerWin = battleInfo.Result.ResultCode == NetworkProtocol.Battle.BattleResultCode.kWin;
		} else {
			LogModule<LogModuleConfigs.UISystem>.e ("Not set battle result!");
		}

		attackerFlagWin.SetActive (attackerWin);
		attackerFlagLose.SetActive (!attackerWin);

		defenderFlagWin.SetActive (!attackerWin);
		defenderFlagLose.SetActive (attackerWin);
	}

	public void OnWriteReplay() {
		BattleTestAutoStart.SaveReplay(replay);
	}

	public void OnReplay() {
		Close();
		R.battleController.StartReplayBattle(replay);
    	}

	/// <summary>
	/// Unloads the current scene and restores menu music directly, the same steps DoClose takes in
	/// result mode.
	/// </summary>
	public void OnCloseReplay() {
		SingletonComponent<LoadingManager>.Instance.UnloadCurrentScene ();
		SingletonComponent<GameAudio>.Instance.PlayMenuMusic ();
	}
}
