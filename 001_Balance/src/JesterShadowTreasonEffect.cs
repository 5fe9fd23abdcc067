/*
 * Spawns a mirrored copy of the hero 3.5 card widths away along X, with the sign taken from
 * LookForward. It turns off the copy's UI and other effects and plays its attack at a speed fitted
 * to the remaining time. While the effect lives, Update slides the copy toward the hero's card
 * position and the copy fades toward 0.2 alpha. Disappear kills that fade and destroys the copy.
 */
using UnityEngine;
using DG.Tweening;

public class JesterShadowTreasonEffect : CommonHeroEffect
{
	BattleHero heroShadow;
	float moveSpeed;
	object disappearAnimationId;

	protected override void Appear()
	{
		base.Appear();

		if(hero.battleCard == null)
		{
			Log.e("Hero battle card player context is not set.");
			return;
		}

		heroShadow = Scene.Instantiate<BattleHero>(hero);
		var copyAnimator = heroShadow.gameObject.GetComponentInChildren<HeroAnimationPlayer>(true);
		if(copyAnimator == null || copyAnimator.animator == null)
		{
			Log.e("Hero shadow copy animation player is in incorrect state.");
			Destroy(copyAnimator);
			copyAnimator = null;
			return;
		}
		
		heroShadow.transform.InvertScaleX();
		heroShadow.transform.localPosition += new Vector3(hero.battleCard.width * 3.5f * (hero.LookForward ? 1 : -1), 0f);

		var effects = heroShadow.gameObject.GetComponentsInChildren<BattleHeroUI>(true);
		foreach(var effect in effects)
		{
			effect.SetActive(false);
		}

		var heroEffects = heroShadow.gameObject.GetComponentsInChildren<BattleHeroEffect>(true);
		foreach(var effect in heroEffects)
		{
			// Copies of this effect type inside the clone are left active.
			if(!(effect is JesterShadowTreasonEffect))
			{
				effect.SetActive(false);
			}
		}
		
		var overrideController = copyAnimator.animator.runtimeAnimatorController as AnimatorOverrideController;
		if(overrideController != null)
		{
			foreach(var pair in overrideController.clips)
			{
				if(pair.originalClip.name == "attack")
				{
					// Example: a 1.2 s attack clip with 0.6 s remaining gives speed 2, so the
					// attack ends together with the effect.
					copyAnimator.animator.speed = pair.overrideClip.length / remainTime;
					break;
				}
			}
		}
		copyAnimator.animator.SetTrigger("Attack");

		disappearAnimationId = heroShadow.gameObject.DOFade(0.2f, remainTime);
		// Divide distance by seconds.
		moveSpeed = Mathf.Abs(hero.transform.localPosition.x - heroShadow.transform.localPosition.x) / remainTime;
	}

	void Update()
	{
		if(heroShadow != null)
		{
			heroShadow.transform.position = Vector3.MoveTowards(heroShadow.transform.position, hero.battleCard.position, moveSpeed * Time.deltaTime);
		}
	}

    public override void OnHeroDie()
    {
        if (removeAfterHeroDeath)
        {
            ForceRemove();
        }
    }

    protected override void Disappear()
	{
		if(heroShadow != null)
		{
			// The fade is killed through its stored id before the object it animates is destroyed.
			DOTween.Kill(disappearAnimationId, false);
			Destroy(heroShadow.gameObject);
			heroShadow = null;
		}
		base.Disappear();
	}
}
