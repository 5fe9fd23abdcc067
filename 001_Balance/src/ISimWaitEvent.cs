/*
 * A simulation event that waits. It counts ticks against WaitTicks and holds waiter and
 * wait-condition predicates. Per-type terminator and interruptor predicates, checked against
 * batches of events, can end the wait early.
 */
using System;
using System.Collections.Generic;

public interface ISimWaitEvent<SimContextType, SimEventType> : SimEvent<SimContextType> where SimContextType : SimContext where SimEventType : SimEvent<SimContextType>
{
    IIgnoreTimeScale IgnoreTimeScaleContext
    {
        get;
        set;
    }

    int WaitTicks
    {
        get;
        set;
    }

    Func<bool> Waiter
    {
        get;
        set;
    }

    Func<bool> WaitCondition
    {
        get;
        set;
    }

    bool CanBeTerminated
    {
        get;
    }

    bool CanBeInterrupted
    {
        get;
    }

    bool IsInterrupted
    {
        get;
    }

    SimEventType TerminatedByEvent
    {
        get;
    }

    SimEventType InterruptedByEvent
    {
        get;
    }

    int ElapsedTicks
    {
        get;
    }

    /// <summary>
    /// Each registration is typed to one event subtype; the predicate decides whether an event of
    /// that subtype matches.
    /// </summary>
    void AddHandlerTerminator<SimEventToCheckType>(Func<SimEventToCheckType, bool> interruptor) where SimEventToCheckType : SimEventType;

    void AddWaitInterruptor<SimEventToCheckType>(Func<SimEventToCheckType, bool> interruptor) where SimEventToCheckType : SimEventType;

    /// <summary>
    /// Termination and interruption are separate paths: ShouldTerminate reports a result, while
    /// InterruptIfNecessary changes state exposed through IsInterrupted and InterruptedByEvent.
    /// </summary>
    bool ShouldTerminate(IEnumerable<SimEventType> events);

    void InterruptIfNecessary(IEnumerable<SimEventType> events);

    /// <summary>
    /// Advances the wait by one tick within the given context; IsCompleted reports the outcome.
    /// </summary>
    void Tick(SimContextType simContext);

    bool IsCompleted
    {
        get;
    }
}
