/*
 * Handles ApplyBurnEvent. After a burn popup on a reachable target, it repeats a wait of values[0]
 * seconds followed by a burn damage event until the tick budget is spent.
 */
using System.Collections.Generic;

using static Balance.GameSettings.VisualSettings;

public class BurnApplier : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(ApplyBurnEvent ev)
	{
		var targetCard = SimContext.GetBattleCard(ev.targetCardId);
		if (!targetCard.IsReachable) yield break;

		yield return new ShowPopupTextEvent
		{
			targetCardId = ev.targetCardId,
			textType = BattleTextType.Burn,
			text = LC.T("battle_burn")
		};

		var ticks = ev.ticks;
		while (ticks > 0)
		{
			var wait = new BattleWaitEvent
			{
				WaitTicks = ev.values[0].SecondsToTicks()
			};
			// The wait ends early if this target dies or the fight finishes.
			wait.AddHandlerTerminator<DeathEvent>(evc => evc.targetCardId == ev.targetCardId);
			wait.AddHandlerTerminator<FightFinishEvent>(evc => true);
			yield return wait;

			var dmgEv = new DamageEvent
			{
				performerCardId = ev.performerCardId,
				targetCardId = ev.targetCardId,
				phys = (int) ev.value,
				type = DamageType.Burn
			};
			yield return dmgEv;

			// Clamping keeps the remaining budget at zero instead of letting it go negative.
			ticks = (ticks - wait.ElapsedTicks).ClampToZero();
		}
	}
}
