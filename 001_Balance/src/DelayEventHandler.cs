/*
 * Emits the wrapped event after delayTicks, optionally ignoring the time scale. If any card in the
 * listed set dies, the wait is interrupted early.
 */
using System;
using System.Collections.Generic;

public class DelayEventHandler : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(DelayEvent ev)
	{
		var ticks = ev.delayTicks;

		var battleWaitEvent = Wait( ticks, ev.ignoreTimeScale 
                ? new IgnoreTimeScaleContext(){IgnoreTimescale = true}
                : null
            );

		if (ev.cards != null)
			battleWaitEvent.AddWaitInterruptor<DeathEvent> (evc => ev.cards.Contains(evc.targetCardId));

		yield return battleWaitEvent;
		
		yield return ev.battleEvent;
	}
}
