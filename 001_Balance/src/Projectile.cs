/*
 * Base effect that flies from the shooter's projectile point toward the target hero plus offset.
 * Appear parks it at z 10000 and launches it; Update chases the hero's current position on x and y
 * while easing z; Disappear stops it and passes timeInTarget to Destroy. Subclasses override
 * Launch, Update or Disappear to change the path or the hit.
 */
using UnityEngine;

public class Projectile : BattleHeroEffect {
	public enum Speed {
		Slow = 50,
		Medium = 100,
		Default = 200,
		None = 0
	}

	protected float speed;
	protected bool launched;

	protected float angle;

	[SerializeField]
	protected float timeInTarget = 0.3f;

	[SerializeField]
	protected float minTime = 0.15f;

	[SerializeField]
	protected Vector3 offset = new Vector3(0f, 0f, 0f);

	protected override void OnEnable() {
		base.OnEnable();

		// Resetting on enable makes a re-enabled object start stationary until launched.
		speed = 0;
		launched = false;
	}

	protected override void SetSide(bool isLeftSide) {
		IsLeftSide = isLeftSide;
	}

	protected override void Appear() {
		transform.SetZ(10000);
		paused = true;
		Launch();
	}

	protected virtual void Launch() {
		paused = false;
		transform.position = fromHero.animationPlayer.projectilePosition.position;

		Vector3 movement = (this.hero.transform.position + offset) - transform.position;
		movement.z = 0;
		// Flight time has a floor of minTime: a distance of 6 with lifeTime 0.1 gives speed 6 /
		// 0.15 = 40.
		float minedLifeTime = Mathf.Max(this.lifeTime, minTime);
		speed = movement.magnitude / minedLifeTime;
		movement = movement.normalized;
		angle = Mathf.Atan2(movement.y, movement.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		launched = true;
	}

	protected virtual void Update() {
		if (launched && !paused) {
			// The target is re-read each frame, so the projectile follows a moving hero.
			transform.position = Vector3Extensions.MoveTowardsIgnoreZ(transform.position, hero.transform.position + offset, speed * Time.deltaTime);
			transform.SetZ(Mathf.Lerp(transform.position.z, hero.transform.position.z + offset.z, speed * Time.deltaTime));
		}
	}

	protected override void Disappear() {
		launched = false;
		Destroy(timeInTarget);
	}
}
