/*
 * Hands a death event to the target card's view, together with the death type and whether the
 * death is instant.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeathAnimator : BattleEventAnimator
{
    [SimEventHandler]
    public IEnumerator Animate(DeathEvent ev)
    {
        PlayerSimContext.cards[ev.targetCardId].Die(ev.deathType, ev.instant);
        yield break;
    }
}
