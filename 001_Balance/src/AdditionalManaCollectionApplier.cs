/*
 * Keeps one State per performer. The first event for a performer only arms the state and records
 * its target. Later events with that same target grant ev.value mana with a popup, and an event
 * with a different target disarms the state instead. The first grant after arming also plays a
 * fire animation until ev.ticks pass or another target shows up.
 */
using System.Collections.Generic;
using Assets.Sources.Battles.Events;

public class AdditionalManaCollectionApplier : BattleEventHandler
{
    class State
    {
		public CardId target;
        public bool enabled;
        public int count;
    }
    Dictionary<CardId, State> states = new Dictionary<CardId, State>();

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(AdditionalManaCollectionEvent ev)
    {
        if (!states.TryGetValue(ev.performerCardId, out var state))
        {
            state = new State { target = ev.targetCardId };
            states[ev.performerCardId] = state;
        }

        if (state.enabled)
        {
			if (ev.targetCardId == state.target)
			{
				yield return new ShowPopupTextEvent
				{
					targetCardId = ev.performerCardId,
					text = $"{(int) ev.value}",
					textType = Balance.GameSettings.VisualSettings.BattleTextType.EnergyChange
				};

				yield return new CollectManaEvent
				{
					cardId = ev.performerCardId,
					amount = ev.value
				};

				state.count++;
				if (state.count == 1)
				{
					var animationEvent = new LilianFireAnimationEvent{ cardId = ev.performerCardId};
					yield return animationEvent;

                    var waiter = Wait(ev.ticks);
					// Any AdditionalManaCollectionEvent with a different target interrupts the
					// wait, whatever its performer, which stops the animation early.
					waiter.AddWaitInterruptor<AdditionalManaCollectionEvent>(e => e.targetCardId != ev.targetCardId);
					yield return waiter;

					animationEvent.isInterrupted = true;
				}
			}
			else
			{
				state.enabled = false;
			}
		}
		else
		{
			state.enabled = true;
			state.count = 0;
			state.target = ev.targetCardId;
		}
	}
}
