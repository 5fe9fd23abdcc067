/*
 * Handles PrepareToFightEvent by emitting a FightEvent whose battle time is taken from
 * B.battleSettings.fightTimeSec.
 */
using System.Collections.Generic;

public class FightPreparerAndStarter : BattleEventHandler
{
	public bool autoFight;

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(PrepareToFightEvent ev)
	{
		yield return new FightEvent
		{
			battleTimeInSeconds = B.battleSettings.fightTimeSec
		};
	}
}
