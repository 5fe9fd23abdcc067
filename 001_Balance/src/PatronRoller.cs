/*
 * Patron flow: a roll request draws a random index below PatronType.Count into an animate event.
 * After the roll ticks plus 500, an apply event follows, which stores the patron in SimContext.
 */
using System.Collections.Generic;
using Balance;

public class PatronRoller : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(PatronRollRequestEvent ev)
	{
		yield return new PatronRollAnimateEvent
		{
			patronIndex = SimContext.random.Next((int)PatronType.Count),
			rollWaitTicks = B.battleSettings.patronRollTicks,
		};
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(PatronRollAnimateEvent ev)
	{
		yield return Wait(ev.rollWaitTicks + 500);
		yield return new PatronApplyEvent { patron = (PatronType) ev.patronIndex };
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(PatronApplyEvent ev)
	{
		SimContext.patron = ev.patron;
		yield break;
	}
}
