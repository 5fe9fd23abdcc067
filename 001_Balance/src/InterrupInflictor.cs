/*
 * Converts interrupt and stun requests on a reachable target into an InterruptAttackEvent for that
 * card.
 */
using System.Collections.Generic;
using UnityEngine;

public class InterrupInflictor : BattleEventHandler
{
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(ApplyInterrupAttackEvent ev)
    {
        BattleCard card = SimContext.GetBattleCard(ev.targetCardId);
        if (!card.IsReachable)
            yield break;
        // ev.value works as a resist chance: the interrupt fires only when the roll is at least
        // ev.value, so with 0.3 a roll of 0.3 or above interrupts.
        if (SimContext.random.NextDouble() < ev.value)
            yield break;

        InterruptAttackEvent applyInterruptEvent = new InterruptAttackEvent();
        applyInterruptEvent.cardId = ev.targetCardId;
        yield return applyInterruptEvent;
    }
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(ApplyStunEvent ev)
    {
        BattleCard card = SimContext.GetBattleCard(ev.targetCardId);
        if (!card.IsReachable)
            yield break;

        InterruptAttackEvent applyInterruptEvent = new InterruptAttackEvent();
        applyInterruptEvent.cardId = ev.targetCardId;
        yield return applyInterruptEvent;
    }
}
