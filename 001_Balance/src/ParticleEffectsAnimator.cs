/*
 * Starts a hero's particle systems when the simulation signals it. The ParticleSystemsActivator on
 * the hero's animation player object is asked to animate for that hero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParticleEffectsAnimator : BattleEventAnimator
{
    public class ActivateParticlesEffectEvent : BattleEvent<ActivateParticlesEffectEvent>
    {
        public CardId id;

        public ActivateParticlesEffectEvent(CardId id)
        {
            this.id = id;
        }
    }

    [SimEventHandler]
    public IEnumerator Animate(ActivateParticlesEffectEvent ev)
    {
        BattleHero battleHero = PlayerSimContext.cards[ev.id];
        HeroAnimationPlayer animationPlayer = battleHero.animationPlayer;
        // GetComponent returns null when the component is absent, so any hero that receives this
        // event needs the activator.
        ParticleSystemsActivator activator = animationPlayer.GetComponent<ParticleSystemsActivator>();
        activator.Animate(battleHero);
        yield break;
    }
}
