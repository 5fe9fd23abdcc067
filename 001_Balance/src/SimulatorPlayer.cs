/*
 * Sends each played sim event to the registered animators. Play passes the event to every animator
 * in the list that reports it can animate the event's runtime type, in list order.
 * SetPlayerSimContext stores the player context and pushes it only to the animators already in the
 * list.
 */
using System;
using System.Collections.Generic;

public class SimulatorPlayer<SimContextType, SimEventType, PlayerSimContextType> : IPlayerContextUser<SimContextType, SimEventType, PlayerSimContextType>
    where SimContextType : SimContext
    where SimEventType : SimEvent<SimContextType>
    where PlayerSimContextType : PlayerSimContext<SimContextType, SimEventType> {
    public SimulatorPlayer() {
        SimEventAnimators = new List<ISimEventAnimator<SimContextType, SimEventType, PlayerSimContextType>>();
    }

    // Animators ordered by preferred order of evaluation.
    public List<ISimEventAnimator<SimContextType, SimEventType, PlayerSimContextType>> SimEventAnimators { get; private set; }
    public PlayerSimContextType PlayerSimContext { get; private set; }

    public void SetPlayerSimContext(PlayerSimContextType playerSimContext) {
        PlayerSimContext = playerSimContext;

        foreach (var animator in SimEventAnimators) {
            animator.SetPlayerSimContext(playerSimContext);
        }
    }

    public void Play(SimEventType simEvent) {
        // The runtime type is the lookup key, and SimEventAnimator matches keys exactly, so it
        // skips subclasses of the event types it handles.
        Type simEventType = simEvent.GetType();
        foreach (var animator in SimEventAnimators) {
            if (!animator.CanAnimateSimEventType(simEventType)) {
                continue;
            }

            animator.AnimateSimEvent(simEventType, simEvent);
        }
    }
}
