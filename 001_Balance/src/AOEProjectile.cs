/*
 * Projectile variant that, on arrival, stops moving and fades out at once, drops an area damage
 * effect from the pool at its position, and waits disappearTime before returning the effect and
 * running the base disappearance.
 */
using DG.Tweening;
using UnityEngine;

public class AOEProjectile : Projectile
{
	[SerializeField]
	protected GameObject damageEffect;

	private GameObject damageEffectInstance;

	[SerializeField]
	protected float disappearTime = 3;

	/// <summary>
	/// A zero-duration fade back to opaque undoes the fade-out from Disappear, so a re-enabled
	/// object shows again.
	/// </summary>
	protected override void OnEnable()
	{
		base.OnEnable();
		this.gameObject.DOFade(1f, 0f);
	}

	protected override void Disappear()
	{
		launched = false;

		this.gameObject.DOFade(0f, 0f);

		damageEffectInstance = Scene.poolManager.Get(damageEffect);
		damageEffectInstance.transform.position = transform.position;
		damageEffectInstance.SetActive(true);
		// Pushing z to 10000 parks the faded projectile while the effect plays.
		transform.SetZ(10000);
		Invoke("BaseDisappear", disappearTime);
	}

	private void BaseDisappear()
	{
		if (damageEffectInstance != null)
		{
			Scene.poolManager.Return(damageEffect, damageEffectInstance);
			damageEffectInstance = null;
		}

		base.Disappear();
	}
}
