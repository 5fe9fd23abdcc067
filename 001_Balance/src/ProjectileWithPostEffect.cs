/*
 * A projectile that, when it would disappear, hides itself and shows a pooled post effect for
 * effectTime seconds before running the base disappear. Disappear starts the post effect and
 * Update counts it down, so the base disappear runs once the timer has expired.
 */
using DG.Tweening;
using UnityEngine;

public class ProjectileWithPostEffect : Projectile
{
    [SerializeField]
    protected GameObject postEffect;

    [SerializeField]
    protected float effectTime = 3f;

    [SerializeField]
    private bool syncPostEffectPositionWithProjectile;

    private GameObject postEffectInstance;

    private float effectLiveWhile;

    protected override void OnEnable()
    {
        base.OnEnable();
        // Restores full opacity when the projectile is re-enabled, undoing the instant fade-out
        // done in Disappear.
        base.gameObject.DOFade(1f, 0f);
    }

    protected override void Disappear()
    {
        // A live post effect means this hit is already being handled, so repeat calls are ignored.
        if (postEffectInstance != null)
        {
            return;
        }
        launched = false;
        base.gameObject.DOFade(0f, 0f);
        effectLiveWhile = effectTime;
        postEffectInstance = Scene.poolManager.Get<GameObject>(postEffect);
        // Placed at the target hero by default; the flag below moves it to the projectile's own
        // position, scale and rotation instead.
        postEffectInstance.transform.position = hero.transform.position;
        postEffectInstance.SetActive(true);
        if (syncPostEffectPositionWithProjectile)
        {
            postEffectInstance.transform.position = base.transform.position;
            postEffectInstance.transform.localScale = base.transform.localScale;
            postEffectInstance.transform.localEulerAngles = base.transform.eulerAngles;
        }
        // The hidden projectile is pushed far along z rather than deactivated, so Update keeps
        // running the countdown.
        base.transform.SetZ(10000f);
    }

    protected override void Update()
    {
        base.Update();
        if ((bool)postEffectInstance)
        {
            effectLiveWhile -= Time.deltaTime;
            if (effectLiveWhile <= 0f)
            {
                Object.Destroy(postEffectInstance);
                postEffectInstance = null;
                // The base disappear runs only now, after the post effect time has passed.
                BaseDisappear();
            }
        }
    }

    private void BaseDisappear()
    {
        base.Disappear();
    }
}
