/*
 * Body-part effect that, once given a target, turns toward it and flies in a straight line. Its
 * speed covers the distance in the time read from animationEvent, so animationEvent must be set
 * before SetTarget. Update moves it each unpaused frame toward the target's current position, so a
 * moving target is followed.
 */
using UnityEngine;

public class CultistSphereEffect : CommonHeroEffect
{
    public CultistSphereAnimation animationEvent;
    BattleHero target;
    float moveSpeed;
    [SerializeField] GameObject trace;

    protected override void OnEnable()
    {
        base.OnEnable();
        animationEvent = null;
        target = null;
        moveSpeed = 0;
    }

    /// <summary>
    /// Records the side without mirroring the scale. SetTarget's rotation handles facing instead.
    /// </summary>
    protected override void SetSide(bool isLeftSide)
    {
        IsLeftSide = isLeftSide;
    }

    public void SetOffset(Vector3 offset)
    {
        this.offset = offset;
    }

    public void SetTarget(BattleHero target)
    {
        this.target = target;
        trace.SetActive(true);
        var dir = (target.transform.position - transform.position).normalized;
        float angle = -Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(angle, IsLeftSide ? Vector3.forward : Vector3.back);
        remainTime = (float)animationEvent.time;
        // The flight time also becomes the effect's remaining life. Example: a target 6 units away
        // with a time of 0.5 gives a speed of 12 per second.
        moveSpeed = Vector3.Distance(transform.position, target.transform.position) / remainTime;
    }

    void Update()
    {
        if (!paused && target != null)
        {
            transform.position = Vector3.MoveTowards(transform.position, target.transform.position, moveSpeed * Time.deltaTime);
        }
    }
}
