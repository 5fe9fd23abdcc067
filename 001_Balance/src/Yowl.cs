/*
 * A hero effect attached to the hero at its projectile point and turned 180 degrees for left-side
 * heroes. It plays one particle system and is destroyed one second after that system stops.
 */
using UnityEngine;

public class Yowl : BattleHeroEffect
{
    [SerializeField]
    protected ParticleSystem effect;

    protected override void Appear()
    {
        parentedToHero = true;
        base.transform.SetParent(hero.transform);
        base.transform.position = hero.animationPlayer.projectilePosition.position;
        if (IsLeftSide)
        {
            base.transform.Rotate(0f, 180f, 0f);
        }
        effect.Play();
    }

    protected override void Disappear()
    {
        effect.Stop();
        Destroy(1f);
    }
}
