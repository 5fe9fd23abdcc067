/*
 * Drives the cultist's orbiting spheres. An event without a target starts the holder's particles
 * and creates a sphere effect at a fanned offset above the performer, storing the event on it. An
 * event with a target finds the sphere whose stored event equals this one, aims that sphere at the
 * target, and stops the particles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CultistHeroAnimator : BattleEventAnimator
{
    [SimEventHandler]
    public IEnumerator Animate(CultistSphereAnimation ev)
    {
        BattleHero performer = PlayerSimContext.cards[ev.cardId];
        ParticleSystemHolder particleSystem = performer.GetComponentInChildren<ParticleSystemHolder>();
        if (ev.targetCardId != default(CardId))
        {
            BattleHeroEffect battleHeroEffect = performer.FindEffect((BattleHeroEffect ef) => (ef as CultistSphereEffect)?.animationEvent == ev);
            if (battleHeroEffect != null)
            {
                BattleHero target = PlayerSimContext.cards[ev.targetCardId];
                (battleHeroEffect as CultistSphereEffect).SetTarget(target);
            }
            if (particleSystem != null)
            {
                particleSystem.particleSystem.Stop(true);
            }
            yield break;
        }
        if (particleSystem != null)
        {
            particleSystem.particleSystem.Play(true);
        }
        CultistSphereEffect cultistSphereEffect = BattleHeroEffect.CreateInstance<CultistSphereEffect>(ev.effect);
        cultistSphereEffect.animationEvent = ev;
        // Fans the spheres around straight up in 20 degree steps that alternate sides, using
        // integer division. Index 0 gives 90 degrees, 1 gives 110, 2 gives 70 and 3 gives 130.
        float angle = 1.57079637f + ((ev.index + 1) / 2 * (-1 + ev.index % 2 * 2)) * 20f * Mathf.Deg2Rad;
        float x = ev.sphereDistance * Mathf.Cos(angle);
        float y = ev.sphereDistance * Mathf.Sin(angle);
        cultistSphereEffect.SetOffset(new Vector3(x, y, -5f));
        yield return cultistSphereEffect.AnimateInstance(performer, B.battleSettings.fightTimeSec);
    }
}
