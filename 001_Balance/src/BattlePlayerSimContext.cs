/*
 * Player-side context whose cards map lets animators find the hero shown for each card id.
 */
using System.Collections.Generic;

public class BattlePlayerSimContext : PlayerSimContext<BattleSimContext, BattleEvent>
{
	public Dictionary<CardId, BattleHero> cards = new Dictionary<CardId, BattleHero>();

	public BattlePlayerSimContext(BattleSimContext SimContext)
	{
	}
}
