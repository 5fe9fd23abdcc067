using System.Collections.Generic;

public class GameFinisher : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(BattleFinishEvent ev)
	{
		SimContext.battleResult = ev.result;
		yield break;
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
