/*
 * Shows a blind popup on a reachable target and lowers its accuracy by ev.value for ev.ticks;
 * unreachable targets are left alone.
 */
using System.Collections.Generic;

public class BlindApplier : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(BlindEvent ev)
	{
		var targetCard = SimContext.GetBattleCard(ev.targetCardId);
		if (targetCard.IsReachable)
		{
			yield return new ShowPopupTextEvent
			{
                targetCardId = ev.targetCardId,
                textType = Balance.GameSettings.VisualSettings.BattleTextType.Blind,
                text = LC.T("battle_blind"),
            };

            // decrease accuracy
            targetCard.stats.accuracy -= ev.value;
			// Restoring by the same amount lets several overlapping blinds unwind one by one.
			var waiter = Wait(ev.ticks);
			yield return waiter;
            // increase back
            targetCard.stats.accuracy += ev.value;
		}
	}
}
