/*
 * Moves the hero from its current position to its battle card position over lifeTime, in a
 * straight line plus a parabolic hump. Appear sets up the motion and Update advances it each frame
 * until it snaps onto the target.
 */
using UnityEngine;

public class HeroJump : BattleHeroEffect
{
	[SerializeField]
	protected float amplitude;

	protected Vector3 jumpFrom;
	protected Vector3 jumpTo;

	protected float speedX;
	protected float speedY;

	protected float k;
	protected float currentTime;
	protected float activeTime;

	protected float prevY;

	private bool jumpFinished;

	protected override void Appear()
	{
		jumpFrom = hero.transform.position;
		jumpTo = hero.battleCard.position;

		float x1, y1, x2, y2;

		x1 = jumpFrom.x;
		y1 = jumpFrom.y;

		x2 = jumpTo.x;
		y2 = jumpTo.y;

		speedX = (x2 - x1) / lifeTime;
		speedY = (y2 - y1) / lifeTime;

		var T = lifeTime / 2;

		// The hump amplitude − k·t² runs from t = −T to T, so it is zero at both ends and peaks at
		// amplitude; for lifeTime 1 and amplitude 2, T = 0.5 and k = 8.
		k = amplitude / (T * T);
		currentTime = -T;

		prevY = amplitude - k * currentTime * currentTime;
		activeTime = 0;

		jumpFinished = false;
		paused = false;
	}

	protected void Update()
	{
		if (!paused && !jumpFinished)
		{
			Vector3 pos = jumpFrom;

			activeTime += Time.deltaTime;
			currentTime += Time.deltaTime;
			var Y = amplitude - k * currentTime * currentTime;
			// Only the per-frame change in height is added, because pos builds on last frame's
			// position.
			var dY = Y - prevY;
			prevY = Y;

			pos.x += speedX * Time.deltaTime;
			pos.y += speedY * Time.deltaTime + dY;

			if (activeTime >= lifeTime)
			{
				// The last frame snaps to the target, absorbing any frame-step overshoot.
				pos = jumpTo;
			}

			jumpFrom = pos;
			hero.transform.position = pos;

			if (activeTime >= lifeTime)
			{
				jumpFinished = true;
			}
		}
	}

	protected override void Disappear()
	{
		// Passes a zero delay to Destroy.
		Destroy(0f);
	}
}
