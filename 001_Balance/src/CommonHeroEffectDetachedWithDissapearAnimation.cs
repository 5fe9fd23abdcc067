/*
 * Detached effect that plays a named disappear state on its child Animator and returns to the pool
 * once that state completes.
 */
using System.Collections;
using UnityEngine;

public class CommonHeroEffectDetachedWithDissapearAnimation : CommonHeroEffectDetached
{
    [SerializeField]
    string dissapearAnimation = "dissapear";

    /// <summary>
    /// Uses the non-immediate ForceRemove, so the disappear animation still plays after the hero
    /// dies.
    /// </summary>
    public override void OnHeroDie()
    {
        if (removeAfterHeroDeath)
        {
            ForceRemove();
        }
    }

    protected override IEnumerator DisappearAfterAnimationFinish()
    {
        Animator animator = GetComponentInChildren<Animator>();

        if (animator != null)
        {
            animator.Play(dissapearAnimation);

            // Waits until the end of the frame so the state info describes the newly played
            // disappear state.
            yield return WaitExt.ForEndOfFrame;

            while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f || animator.IsInTransition(0))
            {
                yield return null;
            }
        }
        Destroy();
    }
}
