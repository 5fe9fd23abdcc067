/*
 * On Disappear, plays dissaperAnimation from its start on a child Animator. The base detached
 * Disappear then runs 0.05 seconds later.
 */
using UnityEngine;

public class CandlesHeroEffect : CommonHeroEffectDetached
{
    [SerializeField]
    protected string dissaperAnimation = "Cloistress_effect_2_disappear";

    protected override void Disappear()
    {
        GetComponentInChildren<Animator>().Play(dissaperAnimation, 0, 0);
        Invoke("BaseDisappear", 0.05f);
    }

    private void BaseDisappear()
    {
        base.Disappear();
	}
}
