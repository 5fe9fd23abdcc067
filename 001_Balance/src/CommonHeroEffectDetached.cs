/*
 * Sets up like a body-part effect, then moves under the active scene with its world position kept,
 * so it stops following the hero.
 */
using UnityEngine;

public class CommonHeroEffectDetached : CommonHeroEffect
{
	protected override void Appear()
	{
		base.Appear();
		parentedToHero = false;
		transform.SetParent(Scene.ActiveScene.transform, true);
        if (hero.IsHiddenByZ())
        {
            transform.SetZ(hero.transform.position.z);
        }
	}
}
