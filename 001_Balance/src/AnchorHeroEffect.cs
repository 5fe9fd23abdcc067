/*
 * Moves the anchor from a rope point on the attacker to the target hero. Appear parents the effect
 * to the child named by ropeParentName under fromHero's animation player and sets a speed from the
 * distance and `time`. After chargeTime, MoveToward makes Update step the anchor toward the hero.
 * `time` seconds later, MoveBack makes Update put the anchor on the hero every frame.
 */
using UnityEngine;

public class AnchorHeroEffect : BattleHeroEffect
{
    [SerializeField]
    private Transform anchor;

    [SerializeField]
    private string ropeParentName = "ropePosition";

    private float speed;

    private bool moveBack;
    private bool moveToward;

    [SerializeField]
    private float chargeTime = 0.5f;
    private float time = 0.25f;

    protected override void Appear()
    {
        parentedToHero = false;

        Transform ropeParent = fromHero.animationPlayer.transform.Find(ropeParentName);

        transform.SetParent(ropeParent);

        Vector3 target = hero.GetBodyPart(BattleHeroBodyPart.WholeHero).position;

        transform.position = ropeParent.position;

        // The speed covers the distance, ignoring z, in `time` seconds, which is when MoveBack
        // fires. For example, a distance of 5 gives 5 / 0.25 = 20 units per second.
        speed = ropeParent.position.DistanceIgnoreZ(target) / time;

        Invoke("MoveToward", chargeTime);
    }

    private void MoveToward()
    {
        moveToward = true;
        Invoke("MoveBack", time);
    }

    private void MoveBack()
    {
        moveBack = true;
    }

    protected override void Disappear()
    {
        Destroy(gameObject);
    }

    private void Update()
    {
        // After MoveBack, moveToward stays true, but the anchor already sits on the hero, so the
        // step below moves it by zero.
        if(moveBack)
            anchor.position = hero.transform.position;

        if(moveToward)
            anchor.position = anchor.position.MoveTowardsIgnoreZ(hero.transform.position, speed * Time.deltaTime);
    }
}
