/*
 * Drives the hero's own animator while the effect lasts. Appear blocks the return to idle, calls
 * OnUseSkill(1) and fades a named body sprite in during the skill_2 state. The disappear path
 * calls OnUseSkill(2), allows idle again and fades the sprite out during skill_3 before the return
 * to the pool. OnHeroDie allows idle again and hides the sprite before the base removal.
 */
using UnityEngine;
using System.Collections;

public class DamnedToadEatingEffect : CommonHeroEffect 
{
	GameObject handOnBody;

	protected override void Appear()
	{
		base.Appear();

		hero.animationPlayer.animator.SetBool("AllowReturnToIdle" , false);
		hero.animationPlayer.OnUseSkill(1);

		handOnBody = hero.animationPlayer.transform.FindChildRecursively("DamnedToad_body_2_0").gameObject;
		handOnBody.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		StartCoroutine(SmoothShowHand());
	}

    public override void OnHeroDie()
    {
        hero.animationPlayer.animator.SetBool("AllowReturnToIdle", true);
        handOnBody.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        base.OnHeroDie();
    }

	protected IEnumerator SmoothShowHand()
	{
		// Waits until the end of the frame so the animator state tested by the loop reflects the
		// skill just triggered.
		yield return WaitExt.ForEndOfFrame;

		var anim = hero.animationPlayer.animator;
		var skillHash = Animator.StringToHash("Base Layer.skill_2");
		while(anim.GetCurrentAnimatorStateInfo(0).fullPathHash == skillHash || anim.IsInTransition(0))
		{
			var state = anim.GetCurrentAnimatorStateInfo(0);

			// Multiplying by 10 makes the sprite fully opaque after the first tenth of the state.
			// For example, a normalized time of 0.05 gives alpha 0.5.
			float stateTime = Mathf.Clamp01(state.normalizedTime * 10);
			handOnBody.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, stateTime);

			yield return null;
		}
	}

	protected override IEnumerator DisappearAfterAnimationFinish()
	{
		hero.animationPlayer.OnUseSkill(2);
		hero.animationPlayer.animator.SetBool("AllowReturnToIdle" , true);

		yield return WaitExt.ForEndOfFrame;

		var anim = hero.animationPlayer.animator;
		var skill2Hash = Animator.StringToHash("Base Layer.skill_3");
		while(anim.GetCurrentAnimatorStateInfo(0).fullPathHash == skill2Hash || anim.IsInTransition(0))
		{
			var state = anim.GetCurrentAnimatorStateInfo(0);

			// Multiplying by 2 makes the sprite fully transparent halfway through the state. For
			// example, a normalized time of 0.25 gives alpha 0.5.
			float stateTime = Mathf.Clamp01(state.normalizedTime * 2);
			handOnBody.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1 - stateTime);

			yield return null;
		}
		handOnBody.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

		Destroy();
	}
}
