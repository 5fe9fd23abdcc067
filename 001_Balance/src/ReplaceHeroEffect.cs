/*
 * Placed at the hero's body plus offset, it hides the hero by z while present. On Disappear, it
 * shows the hero again and destroys itself.
 */
using UnityEngine;

public class ReplaceHeroEffect : BattleHeroEffect
{    
    [SerializeField]
    private Vector3 offset;

    protected override void Appear()
    {
        transform.position = hero.GetBodyPart(BattleHeroBodyPart.WholeHero).position + offset;

        hero.HideByZ();
    }

    protected override void Disappear()
    {
        hero.ShowByZ();

        Destroy(gameObject);
    }
}
