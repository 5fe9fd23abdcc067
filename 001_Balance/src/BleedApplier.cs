/*
 * Handles ApplyBleedEvent. It skips unreachable targets and shows a bleed popup. It then
 * alternates a wait with a bleed damage hit until the tick budget runs out or the target dies, and
 * finally marks the event interrupted.
 */
using System.Collections.Generic;

using static Balance.GameSettings.VisualSettings;

public class BleedApplier : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(ApplyBleedEvent ev)
	{
		var targetCard = SimContext.GetBattleCard(ev.targetCardId);
		if (!targetCard.IsReachable) yield break;

		yield return new ShowPopupTextEvent
		{
			targetCardId = ev.targetCardId,
			textType = BattleTextType.Bleed,
			text = LC.T("battle_bleed")
		};

		int tick = ev.ticks;
		while (tick > 0)
		{
			if (targetCard.IsDead) break;

			// уменьшение stat.hp
			var waitTime = (ev.values == null || ev.values.Length <= 0) ? ev.ticks : ev.values[0].SecondsToTicks();
			// With no values, the wait spans all ticks, so a wait that runs its full length
			// produces a single damage hit.
			var wait = Wait(waitTime, null);
			yield return wait;
			tick -= wait.ElapsedTicks;
			yield return new DamageEvent
			{
				performerCardId = ev.performerCardId,
				targetCardId = ev.targetCardId,
				phys = (int) ev.value,
				type = DamageType.Bleed
			};
		}

		ev.isInterrupted = true;
	}
}
