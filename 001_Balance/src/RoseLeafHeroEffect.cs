/*
 * After the base Appear, fades `effect` from transparent to opaque over activationTime. Disappear
 * does not call the base; it stops the leaf particles and later fades and destroys the effect.
 */
using UnityEngine;
using DG.Tweening;

public class RoseLeafHeroEffect : CommonHeroEffect
{
    [SerializeField]
    protected ParticleSystem[] leafs;
    [SerializeField]
    private GameObject effect;
    [SerializeField]
    private float activationTime = 0.8f;

    protected override void Appear()
    {
        base.Appear();
        effect.DOFade(0, 0);
        effect.DOFade(1f, activationTime);
    }

    protected override void Disappear()
    {
        foreach(var leaf in leafs)
            leaf.Stop();

        // The whole exit takes disappearDelayTime. For example, with a delay of 1 and a fade of
        // 0.3, the fade starts at 0.7 s and the object is gone at 1 s.
        Invoke("customDisappear", disappearDelayTime - disappearFadeTime);
    }

    private void customDisappear()
    {
        effect.DOFade(0, disappearFadeTime);
        Destroy(gameObject, disappearFadeTime);
    }
}
