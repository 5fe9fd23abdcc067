/*
 * Before the usual wait for the animator, spawns a separate copy of additionalEffect at the body
 * part's world position plus offset. This effect does not parent that copy or pool it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CommonHeroEffectChain : CommonHeroEffect
{
	[SerializeField] protected GameObject additionalEffect;

	protected override IEnumerator DisappearAfterAnimationFinish()
	{
		if(additionalEffect != null)
		{
			var instance = Scene.Instantiate<GameObject>(additionalEffect).transform;
			instance.position = hero.GetBodyPart(bodyPart).position + offset;
		}

		yield return base.DisappearAfterAnimationFinish();
	}
}
