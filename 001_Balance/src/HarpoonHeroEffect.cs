/*
 * Sits 0.92 units beside the target's body, right when IsLeftSide and left otherwise. It hides the
 * hero by z while present and shows the hero again on Disappear.
 */
using UnityEngine;

public class HarpoonHeroEffect : BattleHeroEffect
{
    protected override void Appear()
    {
        var offset = new Vector3(IsLeftSide? 0.92f : -0.92f, 0, 0);
        transform.position = hero.GetBodyPart(BattleHeroBodyPart.WholeHero).position + offset;

        hero.HideByZ();
    }

    protected override void Disappear()
    {
        hero.ShowByZ();

        Destroy(gameObject);
    }
}
