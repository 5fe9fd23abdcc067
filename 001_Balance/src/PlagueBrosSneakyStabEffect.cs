/*
 * Parents itself to the whole-hero transform at its local origin while keeping its own scale.
 * After effectAppearDelay it takes a stab effect from the pool and places it beside the hero.
 * Disappear cancels a stab that has not appeared yet, returns any spawned stab to the pool and
 * pools itself at once.
 */
using UnityEngine;

public class PlagueBrosSneakyStabEffect : BattleHeroEffect
{
	[SerializeField] protected GameObject	stabEffect;
	[SerializeField] protected float		effectWidth;
	[SerializeField] protected float		effectAppearDelay;

	GameObject stabEffectInstance;

	protected override void Appear()
	{
		var scale = transform.localScale;
		transform.SetParent(hero.GetBodyPart(BattleHeroBodyPart.WholeHero));
		transform.localPosition = Vector3.zero;
		transform.localScale = scale;
		Invoke("StabEffectAppear", effectAppearDelay);
	}

	void StabEffectAppear()
	{
		parentedToHero = true;
		stabEffectInstance = Scene.poolManager.Get<GameObject>(stabEffect);
		stabEffectInstance.transform.SetParent(transform);
		// The X offset is card width plus effectWidth, negative when LookForward is set, and the
		// stab is mirrored in that same case.
		stabEffectInstance.transform.localPosition = new Vector3((hero.battleCard.width + effectWidth) * (hero.LookForward ? -1 : 1), 0);
		if(hero.LookForward)
		{
			stabEffectInstance.transform.InvertScaleX();
		}
	}
	
	protected override void Disappear()
	{
		CancelInvoke("StabEffectAppear");
		if(stabEffectInstance != null)
		{
			Scene.poolManager.Return(stabEffect, stabEffectInstance);
			stabEffectInstance = null;
		}
		Destroy();
    }
}
