/*
 * An arrow-style projectile that, when it disappears, hides itself and shows a pooled damage
 * effect at its own position. After disappearTime it returns that effect to the pool and runs the
 * base disappear. Update runs the countdown, so the object must stay enabled until it completes.
 */
using DG.Tweening;
using UnityEngine;

public class TNTProjectile : CatArrowProjectile
{
    [SerializeField]
    protected GameObject damageEffect;

    private GameObject postEffectInstance;

    [SerializeField]
    protected float disappearTime = 3f;

    private float effectLiveWhile;

    protected override void OnEnable()
    {
        base.OnEnable();
        base.gameObject.DOFade(1f, 0f);
    }

    protected override void Disappear()
    {
        // Acts only on the first call; while the damage effect is live, repeat calls do nothing.
        if (!(postEffectInstance != null))
        {
            launched = false;
            base.gameObject.DOFade(0f, 0f);
            effectLiveWhile = disappearTime;
            postEffectInstance = Scene.poolManager.Get<GameObject>(damageEffect);
            postEffectInstance.transform.position = base.transform.position;
            postEffectInstance.SetActive(true);
            // Moved far along z to hide it while it stays active for the countdown.
            base.transform.SetZ(10000f);
        }
    }

    protected override void Update()
    {
        base.Update();
        if ((bool)postEffectInstance)
        {
            effectLiveWhile -= Time.deltaTime;
            if (effectLiveWhile <= 0f)
            {
                Scene.poolManager.Return(damageEffect, postEffectInstance);
                postEffectInstance = null;
                BaseDisappear();
            }
        }
    }

    private void BaseDisappear()
    {
        base.Disappear();
    }
}
