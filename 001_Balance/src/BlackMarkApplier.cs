/*
 * Applies a delayed curse. The mark sits in the target's Cursed list for ev.ticks. Cursed-type
 * damage follows only if a DamageEvent hits that same target during the wait.
 */
using System.Collections.Generic;
using UnityEngine;


public class BlackMarkApplier : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(ApplyPirateBlackMarkEvent ev)
	{
		BattleCard targetCard = this.SimContext.GetBattleCard(ev.targetCardId);
		if (!targetCard.IsReachable)
		{
			yield break;
		}

		targetCard.Cursed.Add(ev);

		var waiter = Wait(ev.ticks);
		waiter.AddWaitInterruptor<DamageEvent>((evToCheck) =>
		{
			if (evToCheck.targetCardId == ev.targetCardId)
			{
				return true;
			}
			return false;
		});
		yield return waiter;
		ev.isInterrupted = waiter.IsInterrupted;
		// The mark leaves Cursed whether the wait expired or was cut short, and an expired mark
		// deals no damage.
		targetCard.Cursed.Remove(ev);
		if (ev.isInterrupted)
		{
			yield return Wait(B.battleSettings.additionalDamageDelayTicks);
			// magic is ev.value truncated toward zero, so 12.7 becomes 12.
			yield return new DamageEvent
			{
				performerCardId = ev.performerCardId,
				targetCardId = ev.targetCardId,
				magic = (int)ev.value,
				type = DamageType.Cursed,
			};
		}
	}
}
