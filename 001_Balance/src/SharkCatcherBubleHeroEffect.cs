/*
 * When the disappearance is interrupted, plays dissapearName on a child Animator and waits for
 * that state to finish and leave any transition, then destroys the effect. Without an Animator, it
 * destroys at once.
 */
using UnityEngine;
using System.Collections;

public class SharkCatcherBubleHeroEffect : CommonHeroEffect
{
    [SerializeField]
    private string dissapearName = "SharkCatcher_effect_death";

    protected override void DisappearInterrupted()
    {
        StartCoroutine(DisappearInterruptedRoutine());
    }

    IEnumerator DisappearInterruptedRoutine()
    {
        var animator = GetComponentInChildren<Animator>();
        if(animator != null)
        {
            animator.Play(dissapearName);

            // Waiting one frame lets the Animator switch to the new state before its normalized
            // time is read.
            yield return WaitExt.ForEndOfFrame;

            while(animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f || 
                animator.IsInTransition(0)) 
            {
                yield return null;
            }
        }
        
        Destroy(0);
    }
}
