/*
 * Body-part effect that plays the named disappear state on its child Animator instead of waiting
 * on the current state. It returns to the pool once the disappear state completes.
 */
using System.Collections;
using UnityEngine;

public class CommonHeroEffectWithDissapearAnimation : CommonHeroEffect
{
	[SerializeField] string dissapearAnimation = "dissapear";

	protected override IEnumerator DisappearAfterAnimationFinish()
	{
		Animator animator = GetComponentInChildren<Animator>();

		if(animator != null)
		{
			animator.Play(dissapearAnimation);

            yield return WaitExt.ForEndOfFrame;

            while(animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f || animator.IsInTransition(0))
			{
				yield return null;
			}
		}
		Destroy();
	}
}
