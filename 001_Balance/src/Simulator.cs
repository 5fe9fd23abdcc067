/*
 * Runs event handlers as coroutines, one simulation step per Tick. Each event goes to every
 * handler that accepts its type, and that handler's enumerator is pumped. Events it yields are
 * emitted and handled at once, depth first. A yielded wait event, or null, parks the handler until
 * a later tick. Parked handlers are ticked and resumed in ContinueHandlers, where events from
 * recent steps can terminate or interrupt their waits. SetSimContext must be called before Tick,
 * which dereferences the context.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class Simulator<SimContextType, SimEventType> : ISimContextUser<SimContextType> where SimContextType : SimContext
                                                      where SimEventType : SimEvent<SimContextType>
{
    public static readonly IEnumerable<SimEventType> EmptyEvents = new List<SimEventType>();
    public List<ISimEventHandler<SimContextType, SimEventType>> SimEventHandlers { get; private set; }
    public SimContextType SimContext { get; private set; }
    public SimEventLogger<SimContextType, SimEventType> SimEventLogger { get; private set; }

    /// <summary>
    /// Handlers parked on a wait or a null yield; they persist across Tick calls until they finish
    /// or are terminated.
    /// </summary>
    List<HandlerToProcess> handlersToContinue;
    /// <summary>
    /// Events a parked handler's wait may react to: this tick's output plus those produced while
    /// resuming handlers in the previous tick.
    /// </summary>
    List<SimEventType> eventsToCheckForBreak;

    public Simulator()
    {
        SimEventHandlers = new List<ISimEventHandler<SimContextType, SimEventType>>();
        SimEventLogger = new SimEventLogger<SimContextType, SimEventType>();
        handlersToContinue = new List<HandlerToProcess>();
        eventsToCheckForBreak = new List<SimEventType>();
    }

    public void SetSimContext(SimContextType simContext) 
    {
        SimContext = simContext;
        foreach (var handler in SimEventHandlers) {
            handler.SetSimContext(simContext);
        }
    }

    public IEnumerable<SimEventType> Tick(int deltaTicks)
    {
        return Tick(deltaTicks, EmptyEvents);
    }

    public virtual IEnumerable<SimEventType> Tick(int deltaTicks, IEnumerable<SimEventType> simEvents)
    {
        var context = SimContext;

        context.Tick(deltaTicks);

        SimEventLogger.UpdateCurrentTick(SimContext);

        // Output keeps the incoming events first, then events produced while handling them, then
        // events from resumed handlers.
        var outEvents = new List<SimEventType>(simEvents);
        var newHandlersToContinue = new List<HandlerToProcess>();

        foreach (var simEvent in simEvents) {
            HandleEvent(simEvent, ref outEvents, ref newHandlersToContinue);
        }

        ContinueHandlers(ref outEvents, ref newHandlersToContinue);

        // Handlers first parked during this call join the list only after ContinueHandlers, so
        // they are not ticked in the same step that parked them.
        handlersToContinue.AddRange(newHandlersToContinue);
        return outEvents;
    }

    void HandleEvent(SimEventType simEvent, ref List<SimEventType> outEvents, ref List<HandlerToProcess> newHandlersToContinue)
    {
        SimEventLogger.BeginEventProcessing(SimContext, simEvent);

        var eventType = simEvent.GetType();
        foreach (var handler in SimEventHandlers) {
            if (!handler.CanHandleSimEventType(eventType)) {
                continue;
            }

            // eventsToSkip begins with the triggering event so the handler's own wait cannot be
            // terminated or interrupted by the event that started it.
            var handlerToProcess = new HandlerToProcess();
            handlerToProcess.handlerType = handler.GetType();
            handlerToProcess.eventsToSkip.Add(simEvent);
            handlerToProcess.enumerator = handler.HandleSimEvent(eventType, simEvent).GetEnumerator();
            ProcessHandler(handlerToProcess, false, ref outEvents, ref newHandlersToContinue);
        }

        SimEventLogger.EndEventProcessing();
    }

    /// <summary>
    /// Returns true when the enumerator is exhausted; false when it parked on a wait event or null.
    /// </summary>
    bool ProcessHandler(HandlerToProcess handlerToProcess, bool continuingEnumerator, ref List<SimEventType> outEvents, ref List<HandlerToProcess> newHandlersToContinue)
    {
        if (!continuingEnumerator) {
            handlerToProcess.logNode = SimEventLogger.StartHandler(handlerToProcess.handlerType);
        }
        else  {
            SimEventLogger.ContinueHandler(handlerToProcess.logNode, SimContext);
        }

        while (handlerToProcess.enumerator.MoveNext()) {
            var newSimWaitEvent = handlerToProcess.enumerator.Current;
            var waitEvent = newSimWaitEvent as ISimWaitEvent<SimContextType, SimEventType>;
            if (newSimWaitEvent == null || waitEvent != null)  {
                // A wait that is already complete, such as WaitTicks set to 0, is passed over
                // without parking.
                if (waitEvent != null && waitEvent.IsCompleted) {
                    continue;
                }
                    
                // A resumed handler is already in handlersToContinue, so only a first-time park is
                // recorded.
                if (!continuingEnumerator) {
                    newHandlersToContinue.Add(handlerToProcess);
                }
                if (waitEvent != null) {
                    SimEventLogger.WaitHandler(handlerToProcess.logNode, SimContext, waitEvent);                    
                }
                return false;
            } else {
                // Emitted events are handled recursively before this handler advances, so their
                // handlers run to their first pause first.
                handlerToProcess.eventsToSkip.Add(newSimWaitEvent);
                outEvents.Add(newSimWaitEvent);
                HandleEvent(newSimWaitEvent, ref outEvents, ref newHandlersToContinue);
            }
        }

        SimEventLogger.StopHandler(handlerToProcess.logNode, SimContext);
        return true;
    }
        

    void ContinueHandlers(ref List<SimEventType> outEvents, ref List<HandlerToProcess> newHandlersToContinue)
    {
        var handlersToRemove = new List<HandlerToProcess>();
        var newEventsThisTick = new List<SimEventType>();
        eventsToCheckForBreak.AddRange(outEvents);

        foreach (var handler in handlersToContinue) {
            var current = handler.enumerator.Current;
            // A null yield has no wait object, so the handler resumes on the next tick.
            if (current != null) {
                var waitEvent = (ISimWaitEvent<SimContextType, SimEventType>) current;
                if (waitEvent.CanBeTerminated || waitEvent.CanBeInterrupted) {
                    // Concat and Where are lazy, so handlers later in this loop also see events
                    // emitted by handlers resumed earlier in it.
                    var eventsToCheck = eventsToCheckForBreak.Concat(newEventsThisTick).Where(ev => !handler.eventsToSkip.Contains(ev));
                    if (waitEvent.CanBeTerminated && waitEvent.ShouldTerminate(eventsToCheck)) {
                        SimEventLogger.TerminateHandler(handler.logNode, SimContext, waitEvent);
                        // A terminated handler is dropped without being resumed.
                        handlersToRemove.Add(handler);
                        continue;
                    }

                    if (waitEvent.CanBeInterrupted) {                        
                        waitEvent.InterruptIfNecessary(eventsToCheck);
                    }
                }

                waitEvent.Tick(SimContext);
                if (!waitEvent.IsCompleted) {
                    continue;
                }

                SimEventLogger.CompleteWaiter(handler.logNode, SimContext, waitEvent);
            }

            if (ProcessHandler(handler, true, ref newEventsThisTick, ref newHandlersToContinue)) {
                handlersToRemove.Add(handler);
            }
        }

        // Removal is deferred because handlersToContinue cannot change while it is being
        // enumerated.
        foreach (var handler in handlersToRemove) {
            handlersToContinue.Remove(handler);
        }

        eventsToCheckForBreak.Clear();
        // Events from resumed handlers are kept so parked waits can still react to them next tick.
        eventsToCheckForBreak.AddRange(newEventsThisTick);
        outEvents.AddRange(newEventsThisTick);
    }

    class HandlerToProcess 
    {
        public Type handlerType;
        public IEnumerator<SimEventType> enumerator;
        public SimEventLogger<SimContextType, SimEventType>.HandlerLogNode logNode;
        public HashSet<SimEventType> eventsToSkip = new HashSet<SimEventType>();
    }
}
