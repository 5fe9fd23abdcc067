/*
 * A projectile that spins numOfRotations full turns over its lifeTime while homing on the target
 * hero.
 */
using UnityEngine;

public class RotatingProjectile : Projectile
{
    private float rotationVelocity;

    [SerializeField]
    protected float numOfRotations = 1f;

    protected override void Launch()
    {
        base.Launch();
        // Gives degrees per second: for example, a lifeTime of 0.5 with 1 rotation gives 720.
        // Left-side shots spin the other way, while right-side shots are mirrored on Y instead.
        rotationVelocity = 360f / lifeTime * numOfRotations;
        if (IsLeftSide)
        {
            rotationVelocity = 0f - rotationVelocity;
        }
        else
        {
            base.transform.InvertScaleY();
        }
    }

    protected override void Update()
    {
        if (launched && !paused)
        {
            base.transform.Rotate(0f, 0f, rotationVelocity * Time.deltaTime);
            base.transform.position = Vector3Extensions.MoveTowardsIgnoreZ(base.transform.position, hero.transform.position, speed * Time.deltaTime);
            // Depth eases toward the target separately, because the move above ignores z.
            base.transform.SetZ(Mathf.Lerp(base.transform.position.z, hero.transform.position.z, speed * Time.deltaTime));
        }
    }
}
