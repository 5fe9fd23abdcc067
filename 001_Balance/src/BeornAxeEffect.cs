/*
 * Slides an axe along x, from beside the attacker to the target's head x, over `time` seconds. It
 * starts at offset.x behind fromHero: minus when the attacker's body scale x is positive, plus
 * otherwise. Its y is head y + offset.y.
 */
using UnityEngine;

public class BeornAxeEffect : CommonHeroEffect
{
    [SerializeField]
    protected float time;

    private float curTime;
    private float targetPosition;
    private float startingPosition;
    private bool launched = false;

    protected override void Appear()
    {
        var target = hero.GetBodyPart(BattleHeroBodyPart.Head).position;

        var fromScale = fromHero.GetBodyPart(BattleHeroBodyPart.WholeHero).transform.localScale;

        if(fromScale.x > 0)
            startingPosition = fromHero.transform.position.x - offset.x;
        else
            startingPosition = fromHero.transform.position.x + offset.x; 

        targetPosition = target.x;
        transform.position = new Vector3(startingPosition, target.y + offset.y, target.z);

        launched = true;
    }

    void Update()
    {
        if(launched)
        {
            curTime += Time.deltaTime;
            // Mathf.Lerp clamps its factor, so once curTime reaches `time` the axe rests at the
            // target x. With time 0.4, the axe is halfway after 0.2 s.
            transform.SetX(Mathf.Lerp(startingPosition, targetPosition, curTime / time));
        }
    }

    protected override void Disappear()
    {
        // Movement stops before the base removal runs.
        launched = false;

        base.Disappear();
    }
}
