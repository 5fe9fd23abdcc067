/*
 * Copies the event's value, narrowed to float, into the target hero's animation player speed.
 */
using System.Collections;

public class SpeedChangeAnimator : BattleEventAnimator
{
	[SimEventHandler]
	public IEnumerator Animate(ApplySpeedChangeEvent ev)
	{
		PlayerSimContext.cards[ev.targetCardId].animationPlayer.Speed = (float)ev.value;
		yield break;
	}
}
