/*
 * Handles freeze effects. A hard freeze adds the event to both the movement lock and the immovable
 * set for its duration, with freeze start and stop animation events around it. The slowing freezes
 * change speed instead of locking. The once-only variant keeps a single active instance per card
 * in applyedEvents and lengthens its remaining time when another one arrives. The plain slowing
 * variant hands the speed change to a SpeedChangeEvent and only drives the animation.
 */
using System.Collections.Generic;

public class FreezeApplier : BattleEventHandler
{
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(ApplyFreezeEvent ev)
    {
        var targetCard = SimContext.GetBattleCard(ev.targetCardId);

        if(!targetCard.IsReachable)
            yield break;

        targetCard.LockMotion.Add(ev);
        targetCard.Immovable.Add(ev);

        var freezeAnimationEvent = new FreezeAnimationStartEvent();
        freezeAnimationEvent.targetCardId = (int) ev.targetCardId;
        freezeAnimationEvent.pauseAnimation = true;
        freezeAnimationEvent.changeColor = ev.changeColor;
        yield return freezeAnimationEvent;

        yield return Wait(ev.ticks);

        // Both entries are released before the stop animation is emitted, so the card can move
        // again by the time the animation ends.
        targetCard.Immovable.Remove(ev);
        targetCard.LockMotion.Remove(ev);

        var freezeAnimationStopEvent = new FreezeAnimationStopEvent();
        freezeAnimationStopEvent.targetCardId = (int) ev.targetCardId;
        freezeAnimationStopEvent.unpauseAnimation = true;
        freezeAnimationStopEvent.changeColor = ev.changeColor;
        yield return freezeAnimationStopEvent;
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(ApplySlowingFreezeOnceEvent ev)
    {
        var targetCard = SimContext.GetBattleCard(ev.targetCardId);

        if (!targetCard.IsReachable)
            yield break;

        // Only one once-only slowing freeze runs per card. A later one exits here, and the handler
        // already running adds the later event's ticks to its own timer (see the loop below).
        ApplySlowingFreezeOnceEvent existsEvent =
            targetCard.applyedEvents.Find(e => e.GetType() == typeof(ApplySlowingFreezeOnceEvent)) as
                ApplySlowingFreezeOnceEvent;
        if (existsEvent != null)
            yield break;

        targetCard.applyedEvents.Add(ev);
        // The factor is multiplied in here and divided out at the end, so other factors stacked on
        // SpeedModifier are kept. Example: 1.0 * 0.5 = 0.5, and later 0.5 / 0.5 = 1.0.
        targetCard.SpeedModifier *= ev.value;
        var freezeAnimationEvent = new FreezeAnimationStartEvent();
        freezeAnimationEvent.targetCardId = (int) ev.targetCardId;
        freezeAnimationEvent.changeColor = true;
        yield return freezeAnimationEvent;

        int remaintTicks = ev.ticks;
        while (remaintTicks > 0)
        {
            var wait = Wait(remaintTicks);
            // Another once-only freeze on the same card ends this wait early so that its duration
            // can be added.
            wait.AddWaitInterruptor<ApplySlowingFreezeOnceEvent>(evc => ev.targetCardId == evc.targetCardId);
            yield return wait;
            // Example: with 100 ticks, an interrupt after 40 ticks by an event with 60 ticks
            // leaves 100 - 40 + 60 = 120 ticks.
            remaintTicks -= wait.ElapsedTicks;
            if (wait.IsInterrupted)
                remaintTicks += (wait.InterruptedByEvent as ApplySlowingFreezeOnceEvent).ticks;
        }

        var freezeAnimationStopEvent = new FreezeAnimationStopEvent();
        freezeAnimationStopEvent.targetCardId = (int) ev.targetCardId;
        freezeAnimationStopEvent.changeColor = true;
        yield return freezeAnimationStopEvent;
        // The entry is cleared from applyedEvents so that a new once-only freeze can apply after
        // this one ends.
        targetCard.applyedEvents.Remove(ev);
        targetCard.SpeedModifier /= ev.value;
    }


    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(ApplySlowingFreezeEvent ev)
    {
        var targetCard = SimContext.GetBattleCard(ev.targetCardId);

        if (!targetCard.IsReachable)
            yield break;

        // Scaling the speed and undoing it after ev.ticks are left to SpeedChangeHandler through
        // this event.
        var speedChangeEvent = new SpeedChangeEvent();
        speedChangeEvent.targetCardId = ev.targetCardId;
        speedChangeEvent.value = ev.value;
        speedChangeEvent.ticks = ev.ticks;
        yield return speedChangeEvent;

        var freezeAnimationEvent = new FreezeAnimationStartEvent();
        freezeAnimationEvent.targetCardId = (int) ev.targetCardId;
        freezeAnimationEvent.changeColor = true;
        yield return freezeAnimationEvent;

        var waiter = Wait(ev.ticks);
        // A newer slowing freeze on the same card ends this wait early, so the stop animation
        // fires at once. The speed change emitted above still runs for its own full ticks.
        waiter.AddWaitInterruptor<ApplySlowingFreezeEvent>(evToCheck => ev.targetCardId == evToCheck.targetCardId);
        yield return waiter;

        var freezeAnimationStopEvent = new FreezeAnimationStopEvent();
        freezeAnimationStopEvent.targetCardId = (int) ev.targetCardId;
        freezeAnimationStopEvent.changeColor = true;
        yield return freezeAnimationStopEvent;
    }
}
