/*
 * Projectile that, after its hit, plays a pooled damage effect attached to the target hero, then
 * flies on past the target. MoveAfterAttack fires after afterAttackTime, and BaseDisappear fires
 * after disapearTime.
 */
using UnityEngine;

public class BirdProjectile : Projectile {
	[SerializeField]
	protected float afterAttackTime;

	[SerializeField]
	protected GameObject damageEffect;

	private Vector3 flyOverDirection;
	private bool flyOver;
	private GameObject damageEffectInstance;

	[SerializeField]
	protected float disapearTime = 3;

	protected override void OnEnable() {
		base.OnEnable();
		flyOver = false;
	}

	protected override void Launch() {
		base.Launch();
		// The launch direction's x is kept, y is replaced by 0.5 so the bird rises as it leaves,
		// and z is zeroed.
		flyOverDirection = (hero.transform.position - transform.position).normalized;
		flyOverDirection.y = 0.5f;
		flyOverDirection.z = 0;
	}

	protected override void Disappear() {
		launched = false;

		damageEffectInstance = Scene.poolManager.Get(damageEffect);
		damageEffectInstance.transform.SetParent(hero.GetBodyPart(BattleHeroBodyPart.WholeHero));
		damageEffectInstance.transform.localPosition = Vector3.zero;
		damageEffectInstance.SetActive(true);

		// Both timers run from the hit, so afterAttackTime must be below disapearTime for the
		// fly-off to be seen.
		Invoke("MoveAfterAttack", afterAttackTime);
		Invoke("BaseDisappear", disapearTime);
	}

	protected override void Update() {
		if (!flyOver) {
			base.Update();
		}
		else {
			// After the hit, the bird moves at 1.5 times its launch speed instead of chasing the
			// target.
			transform.position += flyOverDirection * speed * Time.deltaTime * 1.5f;
		}
	}

	private void MoveAfterAttack() {
		flyOver = true;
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
