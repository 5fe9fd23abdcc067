/*
 * Shows a ghost beside the target hero that fires pooled magic balls at it. Appear places the
 * ghost and picks its side, and each LaunchBall call takes a ball from Scene.poolManager and
 * counts down the repeats. Update moves the current ball toward the hero and returns it to the
 * pool if the hero is dead. When the last ball has gone out or the hero is dead, isDestroy is set,
 * and PauseAnimation then freezes the Animator. Disappear returns any ball still held and destroys
 * the effect.
 */
using UnityEngine;

public class AttackByGhostEffect : BattleHeroEffect
{
    [SerializeField]
    private Transform projectilePosition;
    [SerializeField]
    private Vector3 offset;

    [SerializeField]
    private float magicBallTime = 0.15f;

    [SerializeField]
    private GameObject magicBall;

    bool isDestroy;
    bool isLaunched;

    [SerializeField]
    private uint repeatCount = 3;

    protected override void OnEnable ()
    {
        base.OnEnable();

        isDestroy = false;
        isLaunched = false;

        speed = 0;
        dir = Vector3.zero;
        ball = null;
    }

    protected override void Appear()
    {
        leftRepeat = repeatCount;

        // The ghost starts at hero minus offset. When the target stands left of the attacker, x is
        // moved by twice offset.x, so the ghost ends at hero.x + offset.x. With offset.x = 1 and
        // hero.x = 0, x is -1 in one case and +1 in the other.
        transform.position = hero.transform.position - offset;

        Vector3 pos;
        if(hero.transform.position.x - fromHero.transform.position.x < 0)
        {
            pos = transform.position;
            pos.x += offset.x * 2;
            transform.position = pos;

            SetSide(IsLeftSide);
        }
        else
            SetSide(!IsLeftSide);

        paused = false;

        Invoke("Update", TickHelpers.TicksToAnimationTime(1));
    }

    protected void Update()
    {
        // While paused, the ball neither moves nor is cleaned up when the hero dies.
        if(paused) return;

        if(isLaunched && ball != null)
        {
            ball.transform.position = ball.transform.position.MoveTowardsIgnoreZ(hero.transform.position, speed * Time.deltaTime);
            // MoveTowardsIgnoreZ leaves z alone, so z is brought toward the hero separately, with
            // speed * deltaTime as the Lerp factor.
            ball.transform.SetZ(Mathf.Lerp(ball.transform.position.z, hero.transform.position.z, speed * Time.deltaTime));
        }

        if(hero.dead && ball != null)
        {
            Scene.poolManager.Return(magicBall, ball);
            ball = null;
        }
    }

    protected override void Disappear()
    {
        CancelInvoke("Update");

        if(ball != null)
            Scene.poolManager.Return(magicBall, ball);

        Destroy(0);
    }

    float speed;
    Vector3 dir;
    GameObject ball;
    uint leftRepeat;

    public void LaunchBall()
    {
        dir = hero.transform.position - projectilePosition.position;
        // The speed lets the ball cover the distance in magicBallTime. For example, 3 units / 0.15
        // = 20 units per second.
        speed = dir.magnitude / magicBallTime;
        dir.Normalize();
        projectilePosition.rotation = Quaternion.LookRotation(dir, Vector3.up);

        var angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        // This replaces the LookRotation above with a turn about z by the atan2 angle, so the
        // projectile's x axis points at the hero in the 2D plane.
        projectilePosition.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

        // If the hero is dead, no ball is launched, and only the flag is set so that
        // PauseAnimation stops the Animator.
        if(hero.dead)
        {
            isDestroy = true;
            return;
        }

        // A ball still in flight goes back to the pool first, so at most one pooled ball is held
        // at a time.
        if(ball != null)
            Scene.poolManager.Return(magicBall, ball);

        ball = Scene.poolManager.Get<GameObject>(magicBall);

        ball.transform.position = projectilePosition.position;
        ball.transform.rotation = projectilePosition.rotation;
        ball.transform.SetZ(magicBall.transform.position.z);
        ball.SetActive(true);
        isLaunched = true;

        leftRepeat--;

        // With repeatCount 3, the third launch brings leftRepeat to 0 and marks the effect as
        // finished.
        if(leftRepeat == 0)
        {
            isDestroy = true;
            return;
        }
    }

    public void PauseAnimation()
    {
        // Earlier calls do nothing. The Animator stops only after the last launch or after a
        // launch attempted on a dead hero.
        if (isDestroy)
            GetComponent<Animator>().speed = 0;
    }
}
