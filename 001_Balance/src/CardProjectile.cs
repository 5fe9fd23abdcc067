/*
 * Projectile that, on hit, spawns a fresh damage effect on the target hero and keeps sliding past
 * along its launch direction. The effect and the base disappearance both happen disapearTime after
 * the hit.
 */
using UnityEngine;

public class CardProjectile : Projectile
{
	[SerializeField]
	protected GameObject damageEffectPrefab;

	private Vector3 flyOverDirection;
	private bool flyOver;

	[SerializeField]
	protected float zOffsetAfterHit = 5f;

	[SerializeField]
	protected float disapearTime = 2;

	[SerializeField]
	private float flyOverMinSpeed = 200f;

	protected override void Launch()
	{
		base.Launch();
		flyOverDirection = (hero.transform.position - transform.position).normalized;
		flyOverDirection.z = 0;
	}

	protected override void Disappear()
	{
		flyOver = true;

		// Instantiated rather than pooled, so the timed Destroy below removes it.
		GameObject damageEffect = Scene.Instantiate(damageEffectPrefab);
		damageEffect.transform.SetParent(hero.GetBodyPart(BattleHeroBodyPart.WholeHero));
		damageEffect.transform.localPosition = Vector3.zero;
		damageEffect.SetActive(true);
		Destroy(damageEffect, disapearTime);

		Invoke("BaseDisappear", disapearTime);
	}

	protected override void Update()
	{
		if (!flyOver)
		{
			base.Update();
		}
		else
		{
			// The slide uses at least flyOverMinSpeed, so short, slow shots still clear the
			// target.
			transform.position += flyOverDirection * Mathf.Max(flyOverMinSpeed, speed) * Time.deltaTime;
			// z tracks the hero with an offset, keeping the card behind the hero.
			transform.SetZ(hero.transform.position.z + zOffsetAfterHit);
		}
	}

	private void BaseDisappear()
	{
		base.Disappear();
	}
}
