/*
 * Hero effect that parents itself to one of the hero's body parts at a fixed local offset. It can
 * optionally straighten its rotation and scale itself by the card view scale. On disappearance it
 * either fades and returns to the pool after delay plus fade time, or waits for its child
 * Animator's current state to finish first.
 */
using FullInspector;
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class CommonHeroEffect : BattleHeroEffect
{
	public BattleHeroBodyPart bodyPart;

    [SerializeField, InspectorHideIf("bodyPart", BattleHeroBodyPart.WholeHero)]
	protected bool normalizeBodyPartRotation;
	[SerializeField, Tooltip("By default uses Animator animation finish state")]
	protected bool manualDisappear;
    [SerializeField, InspectorHideIf("manualDisappear")] protected float disappearDelayTime;
	[SerializeField, InspectorHideIf("manualDisappear")] protected float disappearFadeTime;
	[SerializeField]
	protected bool scaleEffectByHeroSize;
	[SerializeField]
	protected Vector3 offset = new Vector3(0, 0, -5);

	protected override void Appear()
	{
		// Fading to 1 over zero seconds restores full opacity that an earlier fade-out on a pooled
		// instance may have left at 0.
		gameObject.DOFade(1f, 0f);
		parentedToHero = true;

        var parent = hero.GetBodyPart(bodyPart);
        var bodyScale = parent.transform.localScale.z;
        // A zero z scale is only logged, and setup carries on.
        if(bodyScale == 0)
        {
            Log.e("Hero '{0}' body has 0 z scale.", hero.animationPlayer.name);
		}

        transform.SetParent(parent);
        transform.localPosition = offset;
        if (bodyPart != BattleHeroBodyPart.WholeHero && normalizeBodyPartRotation)
        {
            var localRot = transform.rotation;
            var localEuler = localRot.eulerAngles;
            localRot.eulerAngles = new Vector3(localEuler.x, localRot.eulerAngles.z, 0);
            transform.rotation = localRot;
        }

		if(scaleEffectByHeroSize)
		{
			transform.localScale *= hero.battleCard.cardViewDetail.scale;
		}

	}

	protected override void Disappear()
	{
		if(manualDisappear)
		{
			if (disappearFadeTime != 0)
			{
				gameObject.DOFade(0, disappearFadeTime);
            }
            // Example: a delay of 0.5 and a fade of 0.3 return the instance to the pool 0.8 s
            // after Disappear.
            Destroy(disappearDelayTime + disappearFadeTime);
        }
		else
		{
			StartCoroutine(DisappearAfterAnimationFinish());
		}
	}

	protected virtual IEnumerator DisappearAfterAnimationFinish()
	{
		Animator animator = GetComponentInChildren<Animator>();

		if(animator != null)
		{
			// Waits while the base layer's state has not reached its end (normalized time below 1)
			// or is still blending into another state.
			while(animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f || animator.IsInTransition(0))
			{
				yield return null;
			}
		}
		Destroy();
	}	
}
