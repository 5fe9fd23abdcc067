/*
 * Projectile whose listed particle transforms are turned at launch to point opposite its flight
 * angle.
 */
using UnityEngine;

public class MirrorWithParticlesProjectile : Projectile
{
	[SerializeField]
	protected Transform[] particles;

	protected override void Launch()
	{
		base.Launch();

		foreach(Transform particleTransform in particles)
			particleTransform.rotation = Quaternion.AngleAxis(angle + 180, Vector3.forward);
	}
}
