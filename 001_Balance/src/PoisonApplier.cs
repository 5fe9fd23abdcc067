/*
 * Applies poison as a timed damage loop. The event stays in the target's ActiveEvents while it
 * runs. Each interval deals ev.value as phys and/or magic damage of type Poison. When it ends, the
 * event is removed, flagged interrupted and announced with EndPoisonEvent.
 */
using System.Collections.Generic;

public class EndPoisonEvent : BattleEvent<EndPoisonEvent>
{
	public CardId performerCardId;
	public CardId targetCardId;
}

public class PoisonApplier : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(ApplyPoisonEvent ev)
	{
		var targetCard = SimContext.GetBattleCard(ev.targetCardId);
		if (!targetCard.IsReachable)
		{
			yield break;
		}

		yield return new ShowPopupTextEvent()
		{
			targetCardId = ev.targetCardId,
			textType = Balance.GameSettings.VisualSettings.BattleTextType.Poison,
			text = LC.T("battle_poison"),
		};


		targetCard.ActiveEvents.Add(ev);

		var tick = ev.ticks;

		while (tick > 0)
		{
			// Death is checked only before each wait, so the damage after a wait still goes out
			// even if the target died during it.
			if (targetCard.IsDead)
				break;

		    var waitTime = ev.values == null || ev.values.Length <= 0 ? ev.ticks : TickHelpers.SecondsToTicks(ev.values[0]);
            var wait = Wait(waitTime);
			yield return wait;
			tick -= wait.ElapsedTicks;

			var damageEvent = new DamageEvent();
			damageEvent.performerCardId = ev.performerCardId;
			damageEvent.targetCardId = ev.targetCardId;
			damageEvent.phys = ev.phys ? (int)ev.value : 0;
		    damageEvent.magic = ev.magic ? (int)ev.value : 0;
			damageEvent.type = DamageType.Poison;

			yield return damageEvent;
		}

		targetCard.ActiveEvents.Remove(ev);
		ev.isInterrupted = true;

		var endPoisonEvent = new EndPoisonEvent();
		endPoisonEvent.performerCardId = ev.performerCardId;
		endPoisonEvent.targetCardId = ev.targetCardId;

		yield return endPoisonEvent;
	}
}
