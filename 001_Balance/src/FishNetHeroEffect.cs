/*
 * Throws a net from below the attacker at the target. Appear places it at the attacker's body plus
 * offset and sets a speed from the body-to-body distance over `time`. After `time`, StopMove plays
 * the catch animation; 0.5 s later, HideHero hides the hero by z and loops the idle animation.
 * Disappear shows the hero again, plays the end animation and destroys the net.
 */
using UnityEngine;

public class FishNetHeroEffect : BattleHeroEffect
{
    protected override void Appear()
    {
        GetComponent<Animator>().StopPlayback();

        move = true;

        transform.position = fromHero.GetBodyPart(BattleHeroBodyPart.WholeHero).position + offset;

        Transform from = fromHero.GetBodyPart(BattleHeroBodyPart.WholeHero);
        Transform to = hero.GetBodyPart(BattleHeroBodyPart.WholeHero);

        // For example, a distance of 4.5 / 0.3 gives 15 units per second.
        speed = from.position.DistanceIgnoreZ(to.position) / time;

        Invoke("StopMove", time);
    }

    void StopMove()
    {   
        GetComponent<Animator>().Play("Fisherwoman_effect");
        Invoke("HideHero", 0.5f);
    }

    void HideHero()
    {
        hero.HideByZ();
        GetComponent<Animator>().Play("Fisherwoman_effect_idle");

    }

    protected override void Disappear()
    {
        // The hero is shown again before the end animation. 0.38 s is left for that animation to
        // play. A pending move or hide is cancelled so it cannot hide the hero afterwards.
        CancelInvoke("StopMove");
        CancelInvoke("HideHero");
        hero.ShowByZ();

        GetComponent<Animator>().Play("Fisherwoman_effect_end");
        Destroy(gameObject, 0.38f);
    }

    float time = 0.3f;
    float speed;
    bool move;

    [SerializeField]
    protected Vector3 offset = new Vector3(0, -4.2f, 0);

    [SerializeField]
    protected Vector3 offsetTarget = new Vector3(0, -0.5f, 0);

    public override void OnHeroDie()
    {
        // The net is removed only when removeAfterHeroDeath is set; otherwise it stays on the dead
        // hero.
        if(removeAfterHeroDeath)
            ForceRemove(false);
    }

    void Update()
    {
        if(move)
        {
            // The target is recomputed each frame, so the net keeps chasing the hero's position
            // plus offsetTarget as the hero moves.
            transform.position = transform.position.MoveTowardsIgnoreZ(hero.transform.position + offsetTarget, speed * Time.deltaTime);           
        }
        else
        {
            transform.position = hero.transform.position + offsetTarget; 
        }
    }
}
