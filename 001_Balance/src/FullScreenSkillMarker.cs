/*
 * Turns time-freeze commands into visual enable and disable events only when
 * SimContext.FullScreenSkillUpdate returns true. It handles IgnoreTimeScaleEvent by letting a card
 * ignore the time scale for delayTicks.
 */
using System.Collections.Generic;

public class FullScreenSkillMarker : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(TimeFreezeStartEvent ev)
	{
		if (SimContext.FullScreenSkillUpdate(true))
			yield return new TimeFreezeEnableEvent();
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(TimeFreezeStopEvent ev)
	{
		if (SimContext.FullScreenSkillUpdate(false))
			yield return new TimeFreezeDisableEvent();
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(IgnoreTimeScaleEvent ev)
	{
		var card = SimContext.GetBattleCard(ev.cardId);
		card.IgnoreTimescale = true;
		var wait = Wait(ev.delayTicks, card);
		// A later IgnoreTimeScaleEvent for the same card is registered as a terminator of this
		// wait.
		wait.AddHandlerTerminator<IgnoreTimeScaleEvent>(evc => evc.cardId == ev.cardId);
		yield return wait;
		SimContext.GetBattleCard(ev.cardId).IgnoreTimescale = false;
	}
}
