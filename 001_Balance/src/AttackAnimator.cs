/*
 * Passes melee attack and projectile launch events to the attacker's animation player. Both
 * handlers look up the attacker and target views by card id and finish at once without waiting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AttackAnimator : BattleEventAnimator
{
    [SimEventHandler]
    public IEnumerator AnimateAttackEvent(AttackEvent ev)
    {
        HeroAnimationPlayer animationPlayer = PlayerSimContext.cards[ev.attackerCardId].animationPlayer;
        animationPlayer.OnAttack(PlayerSimContext.cards[ev.targetCardId]);
        yield break;
    }

    [SimEventHandler]
    public IEnumerator AnimateAttackEvent(LaunchProjectileEvent ev)
    {
        HeroAnimationPlayer animationPlayer = PlayerSimContext.cards[ev.attackerCardId].animationPlayer;
        // Converts the simulated projectile lifetime from ticks to animation time, so the visible
        // flight lasts as long as the simulated one.
        animationPlayer.LaunchProjectile(PlayerSimContext.cards[ev.targetCardId], TickHelpers.TicksToAnimationTime(ev.projectileLifetimeTicks));
        yield break;
    }
}
