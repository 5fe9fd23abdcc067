using FullInspector;
using System;
using System.Collections.Generic;
using System.Linq;
using Balance;
using Logger = SimpleLogger.Logger;


/// <summary>
/// Handles the Plague Bros skill activations. Each handler is a coroutine over the simulation:
/// yielded events are emitted in order, and yielded waiters suspend it for simulated ticks.
/// </summary>
public class PlagueBrosSkillsHandler: BattleEventHandler {

    /// <summary>
    /// Group of events released together after a delay counted from the damage step. If several
    /// delayed events come from one param, only the last one's delayTicks is kept for the whole
    /// group.
    /// </summary>
    private class DelayedEvents {
        public int delay;
        public List<BattleEvent> events;
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(PlagueBrosSneakyStabActivation ev) {
        BattleCard performerCard = SimContext.GetBattleCard(ev.performerCardId);
        BattleCard targetCard = SimContext.GetBattleCard(ev.targetCardId);


        var delayedEvents = new List<DelayedEvents>();
        var behavior = ev.behaviour as PlagueBrosSneakyStabBehaviour;
        if (behavior == null)
            yield break;

        // hero buffs
        foreach (var hBuff in behavior.heroBuffParams) {
            var eventHolder = new DelayedEvents { events = new List<BattleEvent>() };
            foreach (var eh in hBuff.GenerateEvents(SimContext, ev.performerCardId, ev.targetCardId, ev.skill)) {
                // check if creates events after some delay, we will delay item to add ony after hit to target
                if (eh is IDelayedEvent) {
                    eventHolder.events.Add((eh as IDelayedEvent).battleEvent);
                    eventHolder.delay = (eh as IDelayedEvent).delayTicks;
                    continue;
                }
                yield return eh;
            }
            // find mising slot in list
            var idx = delayedEvents.FindIndex(it => it.delay > eventHolder.delay);
            if (idx == -1) {
                // not found, put to the end
                delayedEvents.Add(eventHolder);
                continue;
            }
            delayedEvents.Insert(idx, eventHolder);
        }

        // target debuffs
        foreach (var tDebuff in behavior.targetDebuffParams) {
            var eventHolder = new DelayedEvents { events = new List<BattleEvent>() };
            foreach (var eh in tDebuff.GenerateEvents(SimContext, ev.performerCardId, ev.targetCardId, ev.skill)) {
                // check if creates events after some delay, we will delay item to add ony after hit to target
                if (eh is IDelayedEvent) {
                    eventHolder.events.Add((eh as IDelayedEvent).battleEvent);
                    eventHolder.delay = (eh as IDelayedEvent).delayTicks;
                    continue;
                }
                yield return eh;
            }
            // find mising slot in list
            var idx = delayedEvents.FindIndex(it => it.delay > eventHolder.delay);
            if (idx == -1) {
                // not found, put to the end
                delayedEvents.Add(eventHolder);
                continue;
            }
            delayedEvents.Insert(idx, eventHolder);
        }

        // do move
        if (behavior.singleHitToTarger) {
            // create single event
            var move = StepMoveEvent.CreateOutgoingMove(SimContext, performerCard, targetCard, OutgoingStates.HangOut);
            move.isSkillMove = true;
            move.releaseHoldTriggerTime = (float)behavior.beforehitPauseBeforePlayerSkill;
            yield return move;
        } else {
            // if hit to all create event for each target
            var moves = new List<StepMoveEvent>();
            // get all target to hit in case of area target
            var targets = SimContext.game.GetRandomTargetsForArea(SimContext, performerCard, targetCard, new AreaTargeting(behavior.startTargeting, behavior.width, behavior.height));
            // Only alive targets in the area get a move. Dead cards picked by the random area
            // selection are skipped.
            foreach (var target in targets.GetAliveTargets()) {
                var move = StepMoveEvent.CreateOutgoingMove(SimContext, performerCard, target, OutgoingStates.HangOut);
                move.isSkillMove = true;
                move.releaseHoldTriggerTime = (float)behavior.beforehitPauseBeforePlayerSkill;
                moves.Add(move);
            }
            // The per-target moves are wrapped in one postponed event rather than yielded one by
            // one.
            yield return new PostponedBattleEvent(moves);
        }

        // apply skill effects
        foreach (var aSkill in behavior.appliedSkillParams)
            yield return aSkill.GenerateEvent(SimContext, ev.performerCardId, ev.targetCardId, ev.skill);

        // do damage with add on hit
        foreach (var dParams in behavior.damageParams) {
            // damage event must be the first
            var dEvents = dParams.GenerateEvents(SimContext, ev.performerCardId, ev.targetCardId, ev.skill);
            foreach (var dEvent in dEvents)
                yield return dEvent;
            // do delayed events after damage event
            while( delayedEvents.Count > 0) {
                var eventHolder = delayedEvents.First();
                if (eventHolder.delay == 0) {
                    // do not delay
                    foreach (var de in eventHolder.events)
                        yield return de;
                    delayedEvents.RemoveAt(0);
                    continue;
                }
                var waiter = Wait(eventHolder.delay);
                yield return waiter;
                // do delayed effects
                foreach (var de in eventHolder.events)
                    yield return de;
                // remove events from process
                delayedEvents.RemoveAt(0);
            }
        }
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(BonusDamagePerPoisonDotEvent ev) {

        var targetCard = SimContext.GetBattleCard(ev.targetCardId);

        if (!targetCard.IsAttackable)
            yield break;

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
            // Temporary stat changes take their duration from the activation, not from their own
            // params.
            if (debuffEvent is IStatChangeEventTemporary)
                (debuffEvent as IStatChangeEventTemporary).ticks = ev.ticks;
            yield return debuffEvent;
        }

        int ticksLeft = ev.ticks;
		while (ticksLeft > 0)
		{
			var waiter = Wait(ticksLeft);
			// The performer != target check skips the handler's own self-dealt poison damage
			// below, which would otherwise retrigger it endlessly.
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

			// One-tick pause after every wake-up so several poison hits in the same tick are not
			// all caught by an immediate re-wait.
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

        // The upper bound is the whole configured fight time, so the loop ends by timeout, by
        // death, or when the time is used up.
        int battleWaitTime = TickHelpers.SecondsToTicks(B.battleSettings.fightTimeSec);
        while (battleWaitTime > 0) {

            int poisonDotsCount = targetCard.ActiveEvents.Count<ApplyPoisonEvent>();
			// Flat bonus is all-or-nothing: ev.value if any poison is present, 0 otherwise.
			physModifiers.additionalDamage = poisonDotsCount <= 0 ? 0 : ev.value;
            // Multipliers grow linearly. For example, a per-poison 0.1 with 3 poisons gives 1.3.
            physModifiers.critRateMultiplier = 1.0 + poisonDotsCount * behavior.physCritRateMultiplierPerPoison.Get(ev.skill.Level, ev.skill.MaxLevel);
            physModifiers.critDamageMultiplier = 1.0 + poisonDotsCount * behavior.physCritDamageMultiplierPerPoison.Get(ev.skill.Level, ev.skill.MaxLevel);
            magicModifiers.critRateMultiplier = 1.0 + poisonDotsCount * behavior.magicCritRateMultiplierPerPoison.Get(ev.skill.Level, ev.skill.MaxLevel);
            magicModifiers.critDamageMultiplier = 1.0 + poisonDotsCount * behavior.magicCritDamageMultiplierPerPoison.Get(ev.skill.Level, ev.skill.MaxLevel);

            // Wait up to battleWaitTime, terminate if our card or target dies
            // terminate/interrupt if target dies or we rot/poison towards new target
            // since we can't cancel ongoing poisons, we must wait until they run out
            // we only set the values again, in case of a poison/rot, which is equal to remaining time
            var waiter = Wait(battleWaitTime);
            // The terminator ends the whole handler, so the reset below runs only when the time
            // runs out.
            waiter.AddHandlerTerminator<DeathEvent>(evc => evc.targetCardId == ev.performerCardId || evc.targetCardId == ev.targetCardId);
            waiter.AddWaitInterruptor<ApplyPoisonEvent>(evc => evc.targetCardId == ev.targetCardId);
            waiter.AddWaitInterruptor<EndPoisonEvent>(evc => evc.targetCardId == ev.targetCardId);
            yield return waiter;
            battleWaitTime -= waiter.ElapsedTicks;
        }

        // Only the crit multipliers are reset here. additionalDamage keeps its last value.
        physModifiers.critRateMultiplier = 1.0;
        physModifiers.critDamageMultiplier = 1.0;
        magicModifiers.critRateMultiplier = 1.0;
        magicModifiers.critDamageMultiplier = 1.0;
    }

}
