/*
 * Skips the base Appear placement. It parents to the hero's prechargeEffectPosition at local
 * offset and marks itself as parented to the hero.
 */
using UnityEngine;

public class PrechargeHeroEffect : CommonHeroEffect
{	    
    protected override void Appear()
    {
        parentedToHero = true;

        transform.SetParent(hero.animationPlayer.prechargeEffectPosition);
        transform.localPosition = offset;
    }
}
