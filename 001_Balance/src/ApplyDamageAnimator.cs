/*
 * Flashes a hit reaction on the damaged card's view: switches the damage state on, waits 0.05
 * seconds, then switches it off.
 */
using System.Collections;
using UnityEngine;

public class ApplyDamageAnimator : BattleEventAnimator
{
    [SimEventHandler]
    public IEnumerator Animate(OnRecieveDamageEvent ev)
    {
        HeroAnimationPlayer animationPlayer = PlayerSimContext.cards[ev.targetCardId].animationPlayer;
        animationPlayer.OnApplyDamage(true);
        yield return new WaitForSeconds(0.05f);
        animationPlayer.OnApplyDamage(false);
    }
}
