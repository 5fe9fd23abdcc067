/*
 * While Enabled, builds an in-memory tree of sim event processing. Each event becomes an
 * EventLogNode, placed under the handler that generated it, or in RootEvents when no handler is
 * current. Each handler run becomes a HandlerLogNode under its event, and each wait becomes a
 * WaiterLogNode on that handler. An event stack and a current-handler pointer carry the position
 * between calls. Callers must pair BeginEventProcessing with EndEventProcessing, end handlers with
 * StopHandler, WaitHandler or TerminateHandler, and call ContinueHandler when a waiting handler
 * resumes. Every method returns at once when Enabled is false.
 */
using System.Collections.Generic;
using UnityEngine;

// This is used to log the dependency tree of core events.
public class SimEventLogger<SimContextType, SimEventType>
    where SimContextType : SimContext
    where SimEventType : SimEvent<SimContextType> {
    /// <summary>
    /// False by default, so nothing is recorded until a caller sets it.
    /// </summary>
    public bool Enabled;

    // Node structure should be as follows (node depth from top to bottom, left to right on same depth).
    //
    // -> Event
    //   -> Handler
    //   -> Handler
    //      -> Generated Event
    //        -> Handler
    //        -> Handler
    //           -> Generated Event
    //           -> Generated Event
    //              -> Handler
    //   -> Handler
    //     -> Waiter
    //     -> Waiter

    public class EventLogNode {
        public HandlerLogNode parent;
        public SimEventType simEvent;
        /// <summary>
        /// Value of simContext.tick when BeginEventProcessing opened this node.
        /// </summary>
        public int tick;
        public List<HandlerLogNode> triggeredHandlers;
    }

    public class HandlerLogNode {
        public EventLogNode parent;
        public System.Type handlerType;
        /// <summary>
        /// Tick at which StopHandler or TerminateHandler closed the handler.
        /// </summary>
        public int endTick;
        public List<WaiterLogNode> waiters;
        /// <summary>
        /// Set only by TerminateHandler, from the wait event's TerminatedByEvent.
        /// </summary>
        public SimEventType terminatedByEvent;
        public List<EventLogNode> generatedEvents;
    }

    public class WaiterLogNode {
        public int beginTick;
        public int endTick;
        /// <summary>
        /// Copied from the wait event's InterruptedByEvent, along with its ElapsedTicks, in
        /// CompleteWaiter.
        /// </summary>
        public SimEventType interruptedByEvent;
        public int elapsedTicks;
    }

    public List<EventLogNode> RootEvents { get; private set; }
    /// <summary>
    /// Changed only by UpdateCurrentTick; the nodes take their ticks from the context passed to
    /// each call instead.
    /// </summary>
    public int CurrentTick { get; private set; }
    /// <summary>
    /// Set in the constructor, so it refers to the most recently created logger of this closed
    /// generic type.
    /// </summary>
    public static SimEventLogger<SimContextType, SimEventType> StaticInstance { get; private set; }

    /// <summary>
    /// Top of the event stack, or null when no event is open.
    /// </summary>
    private EventLogNode currentEventNode {
        get { return currentEventNodeStack.Count == 0 ? null : currentEventNodeStack.Peek(); }
    }
    private Stack<EventLogNode> currentEventNodeStack;
    /// <summary>
    /// Handler whose yielded events become children; null means new events are roots.
    /// </summary>
    private HandlerLogNode currentHandlerNode;

    public void UpdateCurrentTick(SimContext simContext) {
        if (!Enabled) return;
        CurrentTick = simContext.tick;
    }

    public void BeginEventProcessing(SimContextType simContext, SimEventType simEvent) {
        if (!Enabled) return;

        // The node is pushed first, so currentEventNode below already refers to the new node.
        currentEventNodeStack.Push(new EventLogNode());

        // Events begun while a handler is current become that handler's children; otherwise they
        // are added as roots.
        if (currentHandlerNode == null) {
            RootEvents.Add(currentEventNode);
        } else {
            if (currentHandlerNode.generatedEvents == null) {
                currentHandlerNode.generatedEvents = new List<EventLogNode>();
            }
            currentHandlerNode.generatedEvents.Add(currentEventNode);
        }

        currentEventNode.parent = currentHandlerNode;
        currentEventNode.simEvent = simEvent;
        currentEventNode.tick = simContext.tick;
    }

    public void EndEventProcessing() {
        if (!Enabled) return;

        // Read before the Pop because the pop changes currentEventNode; this restores the
        // generating handler so its next events attach to it, or null for a root event.
        currentHandlerNode = currentEventNode.parent;

        currentEventNodeStack.Pop();
    }

    /// <summary>
    /// Needs an open event from BeginEventProcessing. Returns null when disabled, and the other
    /// handler methods accept that null and do nothing.
    /// </summary>
    public HandlerLogNode StartHandler(System.Type handlerType) {
        if (!Enabled) return null;

        if (currentEventNode.triggeredHandlers == null) {
            currentEventNode.triggeredHandlers = new List<HandlerLogNode>();
        }

        currentHandlerNode = new HandlerLogNode();
        currentHandlerNode.parent = currentEventNode;
        currentHandlerNode.handlerType = handlerType;
        currentEventNode.triggeredHandlers.Add(currentHandlerNode);

        return currentHandlerNode;
    }

    public void StopHandler(HandlerLogNode handlerLogNode, SimContext simContext) {
        if (!Enabled || handlerLogNode == null) return;

        handlerLogNode.endTick = simContext.tick;

        // Clears the current handler so events begun afterwards are not attached to a finished
        // handler.
        currentHandlerNode = null;
    }

    /// <summary>
    /// Opens a waiter at the current tick; CompleteWaiter later fills in its end.
    /// </summary>
    public void WaitHandler(HandlerLogNode handlerLogNode, SimContext simContext, ISimWaitEvent<SimContextType, SimEventType> simEventWait) {
        if (!Enabled || handlerLogNode == null) return;

        if (handlerLogNode.waiters == null) {
            handlerLogNode.waiters = new List<WaiterLogNode>();
        }

        var waiterLogNode = new WaiterLogNode();
        waiterLogNode.beginTick = simContext.tick;
        handlerLogNode.waiters.Add(waiterLogNode);

        // Clears the current handler while it waits so unrelated events are not attached to it.
        currentHandlerNode = null;
    }

    public void ContinueHandler(HandlerLogNode handlerLogNode, SimContext simContext) {
        if (!Enabled || handlerLogNode == null) return;

        // Drops any open events, so events the resumed handler yields get it as parent, and their
        // EndEventProcessing restores it.
        currentEventNodeStack.Clear();

        currentHandlerNode = handlerLogNode;
    }

    public void TerminateHandler(HandlerLogNode handlerLogNode, SimContext simContext, ISimWaitEvent<SimContextType, SimEventType> simEventWait) {
        if (!Enabled || handlerLogNode == null) return;

        handlerLogNode.endTick = simContext.tick;
        // Records the event that ended the handler early.
        handlerLogNode.terminatedByEvent = simEventWait.TerminatedByEvent;

        currentHandlerNode = null;
    }

    public void CompleteWaiter(HandlerLogNode handlerLogNode, SimContext simContext, ISimWaitEvent<SimContextType, SimEventType> simEventWait) {
        if (!Enabled || handlerLogNode == null) return;

        // Fills in the latest waiter, so a WaitHandler call on the same node must come first;
        // otherwise the waiters list is null.
        var waiterLogNode = handlerLogNode.waiters[handlerLogNode.waiters.Count - 1];
        waiterLogNode.endTick = simContext.tick;
        waiterLogNode.interruptedByEvent = simEventWait.InterruptedByEvent;
        waiterLogNode.elapsedTicks = simEventWait.ElapsedTicks;
    }

    public SimEventLogger() {
        StaticInstance = this;
        RootEvents = new List<EventLogNode>();
        currentEventNodeStack = new Stack<EventLogNode>();
    }
}
