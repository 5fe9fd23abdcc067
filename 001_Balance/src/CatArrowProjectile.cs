/*
 * Flies an arrow along the straight line from launch to target, adding a vertical hump dY that
 * rises, falls back to zero on arrival, and is never negative. The heading follows the actual
 * motion when isRotating is set. Base Update is not used.
 */
using UnityEngine;

public class CatArrowProjectile : Projectile
{
	private float k;
	private float m;
	private float aY;
	private float speedY;
	private float targetX;
	private float speedX;
	private float dY;
	private float distance;
	private bool onDestination;

	public float amplitude = .3f;

	public bool isRotating = true;

	protected override void Launch()
	{
		base.Launch();

		paused = false;

		this.transform.rotation = fromHero.animationPlayer.projectilePosition.rotation;
		dY = amplitude;

		float x1, y1, x2, y2;

		x1 = this.transform.position.x;
		// The line starts amplitude below the launch point, and dY starts at amplitude, so the
		// first frame begins exactly at the launch point.
		y1 = this.transform.position.y - dY;

		x2 = hero.transform.position.x + offset.x;
		y2 = hero.transform.position.y + offset.y;
		if (Mathf.Abs(x1 - x2) < 0.01f) {
			// Keeps x1 ≠ x2 so the slope k below is finite.
			x2 += 0.02f;
		}

		distance = Mathf.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));

		speedX = speed * (x2 - x1) / distance;
		speedY = speed * 1.5f;
		// With flight time t = distance/speed, this makes amplitude + speedY·t + aY·t²/2 zero: for
		// speed 10, distance 20 and amplitude 0.3, t = 2, speedY = 15 and aY = -15.15.
		aY = -2.0f * speedY / (distance / speed) - 2 * amplitude / (distance / speed * (distance / speed));

		// Multiplying by the sign of speedX lets one greater-than test detect passing the target
		// in either direction.
		targetX = Mathf.Sign(speedX) * x2;

		k = (y1 - y2) / (x1 - x2);
		m = y1 - k * x1;


		onDestination = false;
		launched = true;
	}

	protected override void Update()
	{
		if (launched && !paused && !onDestination)
		{
			Vector3 poss = this.transform.position;

			dY += speedY * Time.deltaTime;
			speedY += aY * Time.deltaTime;

			if (dY < 0)
				dY = 0;

			Vector3 pos = this.transform.position;
			pos.x += speedX * Time.deltaTime;
			pos.y = k * pos.x + m;
			pos.y += dY;

			transform.position = pos;

			transform.SetZ(Mathf.Lerp(transform.position.z, hero.transform.position.z + offset.z, speed * Time.deltaTime));

			if (isRotating)
			{
				Vector3 movement = Vector3.Normalize(this.transform.position - poss);
				float angle = Mathf.Atan2(movement.y, movement.x) * Mathf.Rad2Deg;
				this.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
			}

			if (Mathf.Sign(speedX) * pos.x > targetX)
			{
				onDestination = true;
			}
		}
	}

	protected override void Disappear()
	{
		base.Disappear();
	}
}
