/*
 * A cannon ball flying toward a point. Shot resets the visuals, aims at emptyTarget with a speed
 * that arrives in lifeTime, and schedules its own destruction. BindToHero, used by
 * CannonBallBinderEffect, retargets the ball to the hero's body plus offset, recomputes the speed
 * from the current position and cancels that destruction. Hit hides the ball, plays the particles
 * and the "Explosion" state, and stops the motion.
 */
using UnityEngine;

public class CannonBallHitHeroEffect : MonoBehaviour
{
    [SerializeField]
    GameObject hitEffect;
    [SerializeField]
    GameObject cannonBall;

    [SerializeField]
    ParticleSystem[] effects;

    [SerializeField]
    private Vector3 offset;

    float cannonBallSpeed;

    /// <summary>
    /// Bound once BindToHero stores a non-null hero. CannonBallBinderEffect skips bound balls.
    /// </summary>
    public bool binded {get {return hero != null;}}
    BattleHero hero;

    Vector3 emptyTarget;

    public void BindToHero(BattleHero hero, float lifeTime)
    {
        this.hero = hero;
        // `target` now returns the hero's body plus offset. For example, 6 units left with
        // lifeTime 0.5 gives 12 units per second.
        cannonBallSpeed = transform.position.DistanceIgnoreZ(target) / lifeTime;
        
        CancelInvoke("DestroyEmpty");
    }

    public void Shot(Vector3 emptyTarget, float lifeTime)
    {
        this.emptyTarget = emptyTarget;
        // Everything is switched off first, so a reused ball starts with no hit visuals or running
        // particles. Only the ball body is switched back on below.
        cannonBall.SetActive(false);
        hitEffect.SetActive(false);

        foreach(var effect in effects)
        {
            effect.Stop();
            effect.gameObject.SetActive(false);
        }

        cannonBall.SetActive(true);
        cannonBallSpeed = transform.position.DistanceIgnoreZ(target) / lifeTime;

        shoot = true;

        Invoke("DestroyEmpty", lifeTime);
    }

    void DestroyEmpty()
    {
        Destroy(gameObject);
    }
    
    Vector3 target
    {
        get
        {
            // An unbound ball keeps flying to the point given to Shot.
            if(hero == null)
                return emptyTarget;

            var body = hero.GetBodyPart(BattleHeroBodyPart.WholeHero);
            
            return body.position + offset;
        }
    }

    public void Hit()
    {
        cannonBall.SetActive(false);
        foreach(var effect in effects)
        {
            effect.gameObject.SetActive(true);
            effect.Play();
        }

        hitEffect.gameObject.SetActive(true);
        GetComponent<Animator>().Play("Explosion");
        shoot = false;

        // The explosion gets one second before the object is destroyed.
        Destroy(gameObject, 1);
    }

    bool shoot;

    void Update()
    {
        // Movement runs only between Shot and Hit.
        if(shoot)
            transform.position = transform.position.MoveTowardsIgnoreZ(target, Time.deltaTime * cannonBallSpeed);
    }
}
