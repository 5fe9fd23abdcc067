/*
 * Makes the target card immortal, then runs ev.value waits of ev.ticks each, and any DamageEvent
 * on that card cuts the current wait short. An optional durability shield from ev.values[0] then
 * soaks further hits, physical first and magic second, and sends any leftover as a fresh
 * DamageEvent. Immortality is lifted and the event is marked interrupted at the end.
 */
using System.Collections.Generic;

public class AbsorbDamageApplier : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(AbsorbDamageEvent ev)
	{
		var card = SimContext.GetBattleCard(ev.targetCardId);
		card.IsImmortal = true;
		for (var i = 0; i < ev.value; i++)
		{
			var waiter = Wait(ev.ticks);
			bool TerminatorChecker(DamageEvent applyDamageEvent) =>
				applyDamageEvent.targetCardId == ev.targetCardId;
			waiter.AddWaitInterruptor<DamageEvent>(TerminatorChecker);
			yield return waiter;
		}

		// Worked case: durability 10 hit by phys 4 and magic 9 drops to 6, then to -3, so
		// magicDamage is 3 and the wait ends.
		var durability = 0;
		var magicDamage = 0;
		var physDamage = 0;
		if (ev.values != null && ev.values.Length > 0)
			durability = (int) ev.values[0];

		if (durability > 0)
		{
			var waiter = Wait(ev.ticks);
			waiter.AddWaitInterruptor<DamageEvent>(applyDamageEvent =>
			{
				if (applyDamageEvent.targetCardId == ev.targetCardId)
				{
					durability -= applyDamageEvent.phys;
					if (durability < 0)
					{
						physDamage = -durability;
						durability = 0;
					}

					durability -= applyDamageEvent.magic;
					if (durability < 0)
					{
						magicDamage = -durability;
					}
				}

				return durability <= 0;
			});
			yield return waiter;

			card.IsImmortal = false;
			if (magicDamage > 0 || physDamage > 0)
			{
				// dE is the hit that ended the wait; the new event keeps its performer, type and
				// mana modifier but carries only the overflow.
				var dE = waiter.InterruptedByEvent as DamageEvent;
				yield return new DamageEvent
				{
					performerCardId = dE.performerCardId,
					targetCardId = dE.targetCardId,
					phys = physDamage,
					magic = magicDamage,
					type = dE.type,
					manaCollectModifier = dE.manaCollectModifier
				};
			}
		}

        card.IsImmortal = false;
        ev.isInterrupted = true;
    }
}
