/*
 * Event handlers for several poison-based skills, each written as a coroutine over the battle
 * simulation. Some act once, such as scaling bonus damage by the number of active poison events on
 * the target. Others schedule timed strikes or watch the target through interruptible waits,
 * reacting to poison damage or to poisons starting and ending. They continue until their duration
 * runs out or a relevant card dies.
 */
using FullInspector;
using System;
using System.Collections.Generic;
using System.Linq;
using Balance;


public class PlagueBrosSkillsHandler: BattleEventHandler {

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(PlagueBrosSneakyStabActivation ev) {
        var behavior = ev.behaviour as PlagueBrosSneakyStabBehaviour;
        if (behavior == null)
            yield break;

        // The dagger strikes daggerDamageDelay seconds after the activation, the gun
        // gunDamageDelay seconds after it (never before the dagger); the target's death ends both.
        var daggerTicks = TickHelpers.SecondsToTicks(behavior.daggerDamageDelay);
        // Example: a dagger delay of 0.5 s and a gun delay of 1.2 s make the gun wait only the
        // remaining 0.7 s after the dagger. A gun delay shorter than the dagger's clamps to 0, so
        // both strike in the same step.
        var gunTicks = MathfExt.ClampToZero(TickHelpers.SecondsToTicks(behavior.gunDamageDelay) - daggerTicks);
        foreach (var strike in new[] { new { ticks = daggerTicks, parameters = behavior.daggerParams }, new { ticks = gunTicks, parameters = behavior.gunParams } }) {
            var waiter = Wait(strike.ticks);
            waiter.AddHandlerTerminator<DeathEvent>(evc => evc.targetCardId == ev.targetCardId);
            yield return waiter;
            foreach (var param in strike.parameters)
                yield return param.GenerateEvent(SimContext, ev.performerCardId, ev.targetCardId, ev.skill);
        }
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(BonusDamagePerPoisonDotEvent ev) {

        var targetCard = SimContext.GetBattleCard(ev.targetCardId);

        if (!targetCard.IsAttackable)
            yield break;

        // Each active poison counts once, so value 10 with three poisons yields a single 30-point
        // skill damage event, and no poisons means no event.
        int poisonDotsCount = targetCard.ActiveEvents.Count<ApplyPoisonEvent>();

        if (poisonDotsCount == 0)
            yield break;

        yield return new SkillDamageEvent {
            performerCardId = ev.performerCardId,
            targetCardId = ev.targetCardId,
            phys = ev.phys,
            magic = ev.magic,
            value = ev.value*poisonDotsCount,
        };
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(PlagueBrosToxicForceActivation ev) {

        var targetCard = SimContext.GetBattleCard(ev.targetCardId);

        if (!targetCard.IsAttackable)
            yield break;

        int poisonDotsCount = targetCard.ActiveEvents.Count<ApplyPoisonEvent>();

        if (poisonDotsCount == 0)
            yield break;

        var behavior = ev.behaviour as PlagueBrosToxicForceBehaviour;
        if (behavior == null)
            yield break;



        // target debuffs
        foreach (var tDebuff in behavior.debuffParams) {
            // timed events need ticks to be set
            var debuffEvent = tDebuff.GenerateEvent(SimContext, ev.performerCardId, ev.targetCardId, ev.skill);
            // Temporary stat debuffs get the activation's duration, so they last as long as the
            // watch loop below.
            if (debuffEvent is IStatChangeEventTemporary)
                (debuffEvent as IStatChangeEventTemporary).ticks = ev.ticks;
            yield return debuffEvent;
        }

        int ticksLeft = ev.ticks;
		while (ticksLeft > 0)
		{
			var waiter = Wait(ticksLeft);
			// Only poison damage to the target from another card counts. The retaliation below has
			// the target as its own performer, so it cannot trigger itself.
			waiter.AddWaitInterruptor<DamageEvent>(evc => evc.targetCardId == ev.targetCardId && evc.performerCardId != ev.targetCardId && evc.type == DamageType.Poison);
			yield return waiter;
			ticksLeft -= waiter.ElapsedTicks;

			if (waiter.IsInterrupted)
			{
				yield return new DamageEvent()
				{
					performerCardId = ev.targetCardId,
					targetCardId = ev.targetCardId,
					phys = ev.phys ? (int)ev.value : 0,
					magic = ev.magic ? (int)ev.value : 0,
					type = DamageType.Poison
				};
			}

			// A one-tick wait after every pass makes time advance even when the wait was
			// interrupted after zero elapsed ticks, so the loop cannot spin within a single tick.
			// After a full uninterrupted wait, it pushes ticksLeft below zero and ends the loop.
			var guard = Wait(1);
			yield return guard;
			ticksLeft -= guard.ElapsedTicks;
		}
    }


    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(PlagueBrosRottingWoundsActivation ev) {

        var performerCard = SimContext.GetBattleCard(ev.performerCardId);

        if (!performerCard.IsReachable)
            yield break;

        var targetCard = SimContext.GetBattleCard(ev.targetCardId);

        if (!targetCard.IsAttackable)
            yield break;

        var behavior = ev.behaviour as PlagueBrosRottingWoundsBehaviour;
        if (behavior == null)
            yield break;


        var physModifiers = performerCard.PhysDamageModifier[ev.targetCardId];
        var magicModifiers = performerCard.MagicDamageModifier[ev.targetCardId];

        int battleWaitTime = TickHelpers.SecondsToTicks(B.battleSettings.fightTimeSec);
        while (battleWaitTime > 0) {

            int poisonDotsCount = targetCard.ActiveEvents.Count<ApplyPoisonEvent>();
			// These values are recomputed on every pass. With two poisons and a per-poison rate of
			// 0.25, each crit multiplier becomes 1.5. The flat bonus is ev.value while at least
			// one poison is active, otherwise 0.
			physModifiers.additionalDamage = poisonDotsCount <= 0 ? 0 : ev.value;
            physModifiers.critRateMultiplier = 1.0 + poisonDotsCount * behavior.physCritRateMultiplierPerPoison.Get(ev.skill.Level, ev.skill.MaxLevel);
            physModifiers.critDamageMultiplier = 1.0 + poisonDotsCount * behavior.physCritDamageMultiplierPerPoison.Get(ev.skill.Level, ev.skill.MaxLevel);
            magicModifiers.critRateMultiplier = 1.0 + poisonDotsCount * behavior.magicCritRateMultiplierPerPoison.Get(ev.skill.Level, ev.skill.MaxLevel);
            magicModifiers.critDamageMultiplier = 1.0 + poisonDotsCount * behavior.magicCritDamageMultiplierPerPoison.Get(ev.skill.Level, ev.skill.MaxLevel);

            // Wait up to battleWaitTime, terminate if our card or target dies
            // terminate/interrupt if target dies or we rot/poison towards new target
            // since we can't cancel ongoing poisons, we must wait until they run out
            // we only set the values again, in case of a poison/rot, which is equal to remaining time
            var waiter = Wait(battleWaitTime);
            waiter.AddHandlerTerminator<DeathEvent>(evc => evc.targetCardId == ev.performerCardId || evc.targetCardId == ev.targetCardId);
            // Starting or ending a poison on the target interrupts the wait, so the multipliers
            // above are recomputed for the new count. The death of either card ends the handler.
            waiter.AddWaitInterruptor<ApplyPoisonEvent>(evc => evc.targetCardId == ev.targetCardId);
            waiter.AddWaitInterruptor<EndPoisonEvent>(evc => evc.targetCardId == ev.targetCardId);
            yield return waiter;
            battleWaitTime -= waiter.ElapsedTicks;
        }

        // Once the fight duration has elapsed, the crit multipliers return to the neutral 1.0.
        physModifiers.critRateMultiplier = 1.0;
        physModifiers.critDamageMultiplier = 1.0;
        magicModifiers.critRateMultiplier = 1.0;
        magicModifiers.critDamageMultiplier = 1.0;
    }

}
