/*
 * Start and stop events for a freeze animation, each naming a card by plain int id and carrying
 * pause and colour flags.
 */
using NetworkProtocol.Cards;

public class FreezeAnimationStartEvent : BattleEvent<FreezeAnimationStartEvent>
{
	public int targetCardId;
	public bool pauseAnimation;
	public bool changeColor;
}

public class FreezeAnimationStopEvent : BattleEvent<FreezeAnimationStopEvent>
{
	public int targetCardId;
	public bool unpauseAnimation;
	public bool changeColor;
}
