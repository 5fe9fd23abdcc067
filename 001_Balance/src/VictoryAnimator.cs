/*
 * Calls OnVictory on the animation player of the hero for the event's card, then returns at once.
 */
using System.Collections;
using UnityEngine;

public class VictoryAnimator : BattleEventAnimator
{
	[SimEventHandler]
	public IEnumerator AnimateAttackEvent(VictoryCardEvent ev)
	{
		HeroAnimationPlayer heroAnimationPlayer = PlayerSimContext.cards[ev.cardId].animationPlayer;
		heroAnimationPlayer.OnVictory();
		yield break;
	}
}
