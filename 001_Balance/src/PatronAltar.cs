/*
 * Altar animator whose child Animators are the patron cells. A roll steps through the cells one at
 * a time, playing the roll clip, until the roll time has run out and it has reached the chosen
 * cell, and then plays select there. An apply highlights the patron's cell unless that cell
 * already shows select.
 */
using System.Collections;
using UnityEngine;

public class PatronAltar : BattleEventAnimator
{
	private const string kRollAnimationName = "PatronAltar_roll";

	private const string kSelectAnimationName = "PatronAltar_select";

	public float switchCellTime = 0.5f;

	private Animator[] cellAnimators;

	private int currentPatronIndex;

	protected override void Awake()
	{
		base.Awake();
		cellAnimators = new Animator[base.transform.childCount];
		for (int i = 0; i < cellAnimators.Length; i++)
		{
			cellAnimators[i] = base.transform.GetChild(i).GetComponent<Animator>();
		}
	}

	[SimEventHandler]
	public IEnumerator Handle(PatronRollAnimateEvent ev)
	{
		// Ticks are divided by 1000 to get seconds, so 3000 ticks give 3 s of rolling before the
		// stop on the target cell.
		float rollTime = (float)ev.rollWaitTicks / 1000f;
		int i;
		for (i = currentPatronIndex % cellAnimators.Length; rollTime > 0f || i != ev.patronIndex; i = currentPatronIndex % cellAnimators.Length)
		{
			Animator animator = cellAnimators[i];
			currentPatronIndex++;
			animator.Play("PatronAltar_roll", 0, 0f);
			float startTime = Time.time;
			yield return new WaitForSeconds(switchCellTime);
			rollTime -= Time.time - startTime;
		}
		currentPatronIndex = i;
		cellAnimators[i].Play("PatronAltar_select", 0, 0f);
	}

	[SimEventHandler]
	public IEnumerator Handle(PatronApplyEvent ev)
	{
		// Cells are indexed by the patron enum value, so child order must match the PatronType
		// order.
		Animator animatorToHighlight = cellAnimators[(int)ev.patron];
		if (!animatorToHighlight.GetCurrentAnimatorStateInfo(0).IsName("PatronAltar_select"))
		{
			animatorToHighlight.Play("PatronAltar_select", 0, 0f);
		}
		yield break;
	}
}
