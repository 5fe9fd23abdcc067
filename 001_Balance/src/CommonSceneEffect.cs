/*
 * Positions a battle effect for its side and later removes it. Removal happens either when its
 * child animation on layer 0 finishes or, when manualDisappear is set, after an optional fade
 * lasting disappearTime.
 */
using DG.Tweening;
using UnityEngine;

public class CommonSceneEffect : BattleSceneEffect
{
    public enum Invert
    {
        None,
        InvertX
    }

    [SerializeField]
    protected float disappearTime = 0f;
    [SerializeField]
    private bool manualDisappear = false;
    [SerializeField]
    protected Invert inverting = Invert.None;
    [SerializeField]
    protected Vector3 offset = new Vector3(0, 0, 0);

    public override void Appear()
    {
        // Right-side effects are mirrored when InvertX is chosen, and their offset is negated
        // below, so offset (1,0,0) moves a right-side effect by (-1,0,0).
        if(!IsLeftSide)
        {
            switch(inverting)
            {
                case Invert.InvertX:
                    transform.InvertX();
                    break;
            }
        }
        {
            transform.position += offset * (IsLeftSide ? 1 : -1);
        
        }
    }

    public override void Disappear()
    {
        // Unity's overloaded check treats an already destroyed object as false, so a later call
        // does nothing.
        if (!gameObject)
            return;

        if (!manualDisappear)
            StartCoroutine(DisappearAfterAnimationFinish());
        else
        {
            // A zero time skips the fade and destroys at once; otherwise the destroy delay matches
            // the fade length.
            if (disappearTime != 0)
                gameObject.DOFade(0, disappearTime);
            Destroy(disappearTime);
        }
    }

    protected virtual System.Collections.IEnumerator DisappearAfterAnimationFinish()
    {
        Animator animator = GetComponentInChildren<Animator>();
        if(animator != null)
        {
            // Polls each frame until layer 0 has played through once and no transition is running;
            // without an Animator the effect is destroyed immediately.
            while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f
                    || animator.IsInTransition(0))
            {
                yield return null;
            }
        }
        Destroy();
    }

    protected void Destroy(float seconds = 0)
    {
        Object.Destroy(gameObject, seconds);
    }

}
