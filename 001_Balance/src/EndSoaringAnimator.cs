/*
 * Animator that answers EndSoaringEvent by finding the hero for the card id and turning off
 * looping on its animation player, finishing at once.
 */
using System.Collections;

public class EndSoaringAnimator : BattleEventAnimator
{
	public class EndSoaringEvent : BattleEvent<EndSoaringEvent>
	{
		public CardId id;
	}

	[SimEventHandler]
	public IEnumerator Animate(EndSoaringEvent ev)
	{
		BattleHero battleHero = PlayerSimContext.cards[ev.id];
			
		battleHero.animationPlayer.loopEnable = false;
		yield break;
	}
}
