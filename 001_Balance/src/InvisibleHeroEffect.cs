/*
 * After the base Appear, fades the whole hero to `fade` alpha over fadeApplyTime. After the base
 * Disappear, fades the hero back to full alpha. FullScreenSkillAnimator removes this effect from a
 * full-screen performer.
 */
using UnityEngine;
using DG.Tweening;

public class InvisibleHeroEffect : CommonHeroEffect
{
    [SerializeField]
    protected float fade = 0.2f;
    [SerializeField]
    protected float fadeApplyTime = 0.3f;

    protected override void Appear()
    {
        base.Appear();
            
        hero.gameObject.DOFade(fade, fadeApplyTime);
    }
    
    protected override void Disappear()
    {
        base.Disappear();

        hero.gameObject.DOFade(1f, fadeApplyTime);
    }
}
