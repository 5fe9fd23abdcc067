/*
 * Removes a card in two steps. The start event makes the card unreachable, locks its movement
 * under the start event's key, and begins the removal animation. The stop event plays the stop
 * animation, waits for its fade time, then removes both entries through ev.startEvent. For the
 * locks to clear, the stop event has to carry the same start event object.
 */
using System.Collections.Generic;
using Balance;
using UnityEngine;

public class RemoveCardApplier : BattleEventHandler
{
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(RemoveCardStartEvent ev)
    {
        var targetCard = SimContext.GetBattleCard((CardId) ev.targetCardId);
        
        if(!targetCard.IsReachable)
            yield break;
        
        targetCard.LockMotion.Add(ev);
        targetCard.Unreachable.Add(ev);
        yield return new AnimateCardRemoveStartEvent
        {
            cardId = (CardId) ev.targetCardId,
            fadeTime = ev.fadeTime
        };
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(RemoveCardStopEvent ev)
    {
        var targetCard = SimContext.GetBattleCard((CardId) ev.targetCardId);
        
        // Only the dead check is made here, because the card is still unreachable from the start
        // step at this point.
        if (targetCard.IsDead)
            yield break;
        
        yield return new AnimateCardRemoveStopEvent
        {
            cardId = (CardId) ev.targetCardId,
            fadeTime = ev.fadeTime
        };
        
        // fadeTime is converted to simulation ticks, so the locks lift once the stop animation's
        // fade has elapsed.
        yield return Wait(TickHelpers.SecondsToTicks(ev.fadeTime));
        targetCard.Unreachable.Remove(ev.startEvent);
        targetCard.LockMotion.Remove(ev.startEvent);
    }
}
