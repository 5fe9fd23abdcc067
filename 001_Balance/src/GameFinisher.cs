using System.Collections.Generic;
using NetworkProtocol.Battle;

public class GameFinisher : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(BattleFinishEvent ev)
	{
		SimContext.battleResult = ev.result;
		yield break;
	}

	/// <summary>
	/// The fight clock: shows the time left every second and, when fightTimeSec runs out before a
	/// side has fallen, ends the battle lost. It stops when the fight finishes otherwise, and it
	/// stands still while the time scale is 0.
	/// </summary>
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(GameStartEvent ev)
	{
		var ticksLeft = TickHelpers.SecondsToTicks(B.battleSettings.fightTimeSec);
		while (ticksLeft > 0)
		{
			yield return new BattleTimeLeftEvent { timeLeftInSeconds = ticksLeft.TicksToSeconds() };
			var wait = WaitWithBattleFinishTernminator(System.Math.Min(1000, ticksLeft));
			yield return wait;
			ticksLeft -= wait.ElapsedTicks;
		}
		foreach (var finishEvent in Finish(BattleResultCode.kLose))
			yield return finishEvent;
	}

	/// <summary>
	/// The battle is won when the last enemy dies and lost when the last player card dies.
	/// </summary>
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(DeathEvent ev)
	{
		if (SimContext.battleResult != BattleResultCode.kIncomplete)
			return new BattleEvent[0];
		if (SimContext.enemyCards.TrueForAll(c => c.IsDead))
			return Finish(BattleResultCode.kWin);
		if (SimContext.playerCards.TrueForAll(c => c.IsDead))
			return Finish(BattleResultCode.kLose);
		return new BattleEvent[0];
	}

	private IEnumerable<BattleEvent> Finish(BattleResultCode result)
	{
		yield return new FightFinishEvent();
		yield return new BattleFinishEvent { result = result };
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(FightFinishEvent ev)
	{
		// A fight end clears the full-screen skill state and restores the time scale.
		SimContext.FullScreenSkillUpdate(false);
		SimContext.ForceRestoreTimeScale();
		yield break;
	}
}
