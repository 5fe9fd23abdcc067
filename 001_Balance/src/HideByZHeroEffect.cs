/*
 * Placed on the target's body, it hides the hero by z. On Disappear, it shows the hero only if
 * showOnRemove is set, then destroys itself.
 */
using UnityEngine;

public class HideByZHeroEffect : BattleHeroEffect
{
    [SerializeField]
    private bool showOnRemove = true;

    protected override void Appear()
    {
        transform.position = hero.GetBodyPart(BattleHeroBodyPart.WholeHero).position;

        hero.HideByZ();
    }

    protected override void Disappear()
    {
        if(showOnRemove)
            hero.ShowByZ();

        Destroy(gameObject);
    }
}
