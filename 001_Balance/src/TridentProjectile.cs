/*
 * A projectile that flies to a point offset from the target hero while turning by endAngle from
 * its launch rotation over the flight. It then fades out and destroys itself after disappearTime.
 */
using DG.Tweening;
using UnityEngine;

public class TridentProjectile : Projectile
{
    [SerializeField]
    private Vector3 offsetTarget;

    [SerializeField]
    private float disappearTime;

    [SerializeField]
    private float endAngle;

    protected Vector3 targetPosition;

    private float rotSpeed;

    protected override void Launch()
    {
        base.Launch();
        // Starts aligned with the shooter's projectile spawn point.
        base.transform.rotation = fromHero.animationPlayer.projectilePosition.rotation;
        Vector3 toHero = hero.transform.position - base.transform.position;
        toHero.z = 0f;
        float flightTime = Mathf.Max(lifeTime, minTime);
        if (IsLeftSide)
        {
            // Mirrors the turn and the offset for left-side shots.
            endAngle *= -1f;
            offsetTarget.x *= -1f;
        }
        rotSpeed = endAngle;
        // Gives degrees per second, spread over a flight time of at least minTime. For example, an
        // endAngle of 90 over 0.5 seconds gives 180.
        rotSpeed /= flightTime;
        // The aim point is fixed at launch, so the projectile does not follow the hero after that.
        targetPosition = hero.transform.position;
        targetPosition += offsetTarget;
    }

    protected override void Update()
    {
        if (launched && !paused)
        {
            base.transform.position = Vector3Extensions.MoveTowardsIgnoreZ(base.transform.position, targetPosition, speed * Time.deltaTime);
            base.transform.SetZ(Mathf.Lerp(base.transform.position.z, targetPosition.z, speed * Time.deltaTime));
            Vector3 eulerAngles = base.transform.eulerAngles;
            eulerAngles.z += rotSpeed * Time.deltaTime;
            base.transform.eulerAngles = eulerAngles;
        }
    }

    protected override void Disappear()
    {
        launched = false;
        base.gameObject.DOFade(0f, disappearTime);
        Object.Destroy(base.gameObject, disappearTime);
    }
}
