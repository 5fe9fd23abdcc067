/*
 * Moves to the scene root after appearing and ends itself once its performer's card is dead. It
 * keeps its background on the Foreground sorting layer. On hero death it also passes the death on
 * to one TimeOrbBuffEffect found in the scene.
 */
using UnityEngine;

public class TimeOrbHeroEffect : CommonHeroEffectWithDissapearAnimation
{
	bool performerDead;
	[SerializeField] SpriteRenderer background;

    protected override void Appear()
    {
		base.Appear();
		parentedToHero = false;
		transform.SetParent(null);
	}

	public override void OnHeroDie()
	{
		var effect = FindObjectOfType<TimeOrbBuffEffect>();
		if(effect != null)
		{
			effect.OnHeroDie();
		}
		ForceRemove();
	}

	void Update()
	{
		if(!performerDead)
		{
			// performerDead makes this check and ForceRemove run only once.
			if(fromHero.battleCard.IsDead)
			{
				performerDead = true;
				ForceRemove();
			}
		}

		if(background.sortingLayerName != "Foreground")
		{
			background.sortingLayerName = "Foreground";
		}
	}
}
