/*
 * Base class for battle event handlers, with helpers that yield wait events: one wait is cut short
 * by any fight-finish event, and the other turns a list of events stamped with ticks into a timed
 * sequence.
 */
using System;
using System.Collections.Generic;

public abstract class BattleEventHandler : SimEventHandler<BattleSimContext, BattleEvent, BattleWaitEvent>
{
	protected BattleWaitEvent WaitWithBattleFinishTernminator(int waitTicks)
	{
		return WaitWithTerminator<FightFinishEvent>(waitTicks, (evc) => true);
	}

    protected IEnumerable<BattleEvent> ScheduleEvents(List<KeyValuePair<int, BattleEvent>> events, Func<BattleWaitEvent> waitFunc = null)
	{
		// Sorts the caller's list in place when enumeration starts, and yields a wait and then the
		// event for each entry.
		events.Sort((x, y) => x.Key - y.Key);
		int tick = 0;
		foreach (var kv in events)
		{
			var wait = waitFunc != null ? waitFunc() : new BattleWaitEvent();
			// Each wait is relative to the previous event, so events at ticks 5 and 12 yield waits
			// of 5 and then 7.
			wait.WaitTicks = kv.Key - tick;
			yield return wait;
			tick += kv.Key - tick;
			yield return kv.Value;
		}
	}

	protected class Log : LogModule<LogModuleConfigs.Battle> {}
}
