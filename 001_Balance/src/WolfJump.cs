/*
 * A hero effect for a jump. On appear it plays the start particles at the hero's animation
 * position. On disappear it moves to the hero's new position, plays the end particles, and
 * destroys itself ten seconds later so the particles can finish.
 */
using UnityEngine;

public class WolfJump : BattleHeroEffect
{
    [SerializeField]
    protected ParticleSystem[] startEffects;

    [SerializeField]
    protected ParticleSystem[] endEffects;

    protected override void Appear()
    {
        base.transform.position = hero.animationPlayer.transform.position;
        ParticleSystem[] array = startEffects;
        foreach (ParticleSystem particleSystem in array)
        {
            particleSystem.Play();
        }
        paused = false;
    }

    protected override void Disappear()
    {
        // The start particles are detached while the effect moves, so they stay where the jump
        // began. All of them are then reattached to the parent of the last one in the array.
        Transform startParent = null;
        ParticleSystem[] array = startEffects;
        foreach (ParticleSystem particleSystem in array)
        {
            startParent = particleSystem.transform.parent;
            particleSystem.transform.SetParent(null);
        }
        base.transform.position = hero.animationPlayer.transform.position;
        array = startEffects;
        foreach (ParticleSystem particleSystem in array)
        {
            particleSystem.transform.SetParent(startParent);
        }
        ParticleSystem[] array2 = endEffects;
        foreach (ParticleSystem particleSystem in array2)
        {
            particleSystem.Play();
        }
        Destroy(10f);
    }
}
