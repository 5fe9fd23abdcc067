/*
 * Pushes the event's HP percentage, as a float, into the card's hero UI.
 */
using System.Collections;

public class UpdateHpAnimator : BattleEventAnimator
{
	[SimEventHandler]
	public IEnumerator Animate(UpdateHpEvent ev)
	{
		BattleHero heroUi = PlayerSimContext.cards[ev.cardId];
		heroUi.UI.UpdateHp((float)ev.percent);
		yield break;
	}
}
