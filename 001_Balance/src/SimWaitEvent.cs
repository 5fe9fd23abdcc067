/*
 * Models a pause a simulation handler yields. It completes when the Waiter returns true, when a
 * tick countdown reaches zero, or when an interruptor matches an event. Terminators and
 * interruptors are registered per event type and checked against events the simulator passes in; a
 * termination drops the waiting handler, while an interruption just completes the wait. Tick
 * advances the countdown by the context's scaled or unscaled delta.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public abstract class SimWaitEvent<SimContextType, SimEventType>: ISimWaitEvent<SimContextType, SimEventType> where SimContextType : SimContext 
                                                                                                              where SimEventType : class, SimEvent<SimContextType>
{
    int waitTicks;
    /// <summary>
    /// Tracks whether WaitTicks was ever assigned, so a countdown of zero set on purpose counts as
    /// a wait that is already over, not a missing one.
    /// </summary>
    bool waitTicksSet;

    /// <summary>
    /// Both maps stay null until the first registration; CanBeTerminated and CanBeInterrupted read
    /// that null state, so callers check those before calling ShouldTerminate or
    /// InterruptIfNecessary.
    /// </summary>
    Dictionary<Type, List<Func<SimEventType, bool>>> terminatorsByType;
    Dictionary<Type, List<Func<SimEventType, bool>>> interruptorsByType;

    public IIgnoreTimeScale IgnoreTimeScaleContext { get; set; }

    public int WaitTicks {
        get {
            return waitTicks;
        }
        set {
            waitTicks = value;
            waitTicksSet = true;
        }
    }

    public Func<bool> Waiter { get; set; }
    public Func<bool> WaitCondition { get; set; }

    public bool CanBeTerminated { get { return terminatorsByType != null; } }
    public bool CanBeInterrupted { get { return interruptorsByType != null; } }
    public bool IsInterrupted { get { return InterruptedByEvent != null; } }

    public SimEventType TerminatedByEvent { get; private set; }
    public SimEventType InterruptedByEvent { get; private set; }
    public int ElapsedTicks { get; private set; }

    public void AddHandlerTerminator<SimEventToCheckType>(Func<SimEventToCheckType, bool> terminator) where SimEventToCheckType : SimEventType
    {
        if (terminatorsByType == null) {
            terminatorsByType = new Dictionary<Type, List<Func<SimEventType, bool>>>();
        }
            
        List<Func<SimEventType, bool>> terminators;
        // Keys use the declared generic type, while lookups use each event's exact runtime type,
        // so a check registered for a base event type never matches events of a derived type.
        if (!terminatorsByType.TryGetValue(typeof(SimEventToCheckType), out terminators)) {
            terminators = new List<Func<SimEventType, bool>>();
            terminatorsByType.Add(typeof(SimEventToCheckType), terminators);
        }

        // Wraps the typed check so it can sit in a list of base-typed funcs; the cast is safe only
        // because lookups are keyed by the event's exact type.
        terminators.Add(ev => terminator ((SimEventToCheckType) ev));
    }

    public void AddWaitInterruptor<SimEventToCheckType>(Func<SimEventToCheckType, bool> interruptor) where SimEventToCheckType : SimEventType
    {
        if (interruptorsByType == null) {
            interruptorsByType = new Dictionary<Type, List<Func<SimEventType, bool>>>();
        }

        List<Func<SimEventType, bool>> interruptors;
        if (!interruptorsByType.TryGetValue(typeof(SimEventToCheckType), out interruptors)) {
            interruptors = new List<Func<SimEventType, bool>>();
            interruptorsByType.Add(typeof(SimEventToCheckType), interruptors);
        }

        interruptors.Add(ev => interruptor ((SimEventToCheckType) ev));
    }

    /// <summary>
    /// Returns on the first event for which any terminator is true and records that event; later
    /// events are not checked.
    /// </summary>
    public bool ShouldTerminate(IEnumerable<SimEventType> events)
    {
        foreach (var ev in events) {
            List<Func<SimEventType, bool>> terminators;
            if (!terminatorsByType.TryGetValue(ev.GetType(), out terminators)) {
                continue;
            }

            foreach (var terminator in terminators) {
                if (terminator(ev)) {
                    TerminatedByEvent = ev;
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// The break leaves only the inner loop, so scanning goes on, and the last matching event in
    /// the sequence is the one recorded.
    /// </summary>
    public void InterruptIfNecessary(IEnumerable<SimEventType> events)
    {
        foreach (var ev in events) {
            List<Func<SimEventType, bool>> interruptors;
            if (!interruptorsByType.TryGetValue(ev.GetType(), out interruptors)) {
                continue;
            }

            foreach (var interruptor in interruptors) {
                if (interruptor(ev)) {
                    InterruptedByEvent = ev;
                    break;
                }
            }
        }
    }

    public void Tick(SimContextType simContext)
    {
        // A wait with neither completion rule could never finish, so it is rejected on its first
        // tick.
        if (Waiter == null && !waitTicksSet) {
            throw new ApplicationException("Incorrect usage of SimWaitEvent. Set Waiter or WaitTicks");
        }

        // A false WaitCondition freezes the wait: neither ElapsedTicks nor the countdown advances
        // this tick.
        if (WaitCondition != null && !WaitCondition()) {
            return;
        }

        int deltaTicks = simContext.deltaTicks;
        if (IgnoreTimeScaleContext != null && IgnoreTimeScaleContext.IgnoreTimescale) {
            deltaTicks = simContext.unscaledDeltaTicks;
        }
        ElapsedTicks += deltaTicks;
        // With 30 ticks left and a delta of 50, the countdown ends at 0 and IsCompleted turns
        // true.
        waitTicks = MathfExt.ClampToZero(waitTicks - deltaTicks);
    }
       
    public bool IsCompleted
    {
        get {
            // An interruption completes the wait whatever the Waiter or countdown say.
            if (IsInterrupted) {
                return true;
            }

            var completed = false;
            if (Waiter != null) {
                completed = Waiter ();
            }
            // The two rules are alternatives: whichever is satisfied first completes the wait.
            if (!completed && waitTicksSet) {
                completed = waitTicks == 0;
            }

            return completed;
        }
    }
}
