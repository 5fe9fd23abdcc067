/*
 * Handles ChangeTeamEvent by moving a reachable card to the other team as a traitor for ev.ticks
 * and then switching it back. The wait is cut short when one side has no living cards while the
 * other side holds a traitor. In that case the card stays motion-locked after switching back,
 * until the leftover ticks have elapsed.
 */
using System.Collections.Generic;

public class ChangeTeamSideHandler : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(ChangeTeamEvent ev)
	{
		var targetCard = SimContext.GetBattleCard(ev.targetCardId);
		if (!targetCard.IsReachable) yield break;
		SimContext.ChangeTeam(targetCard);
		targetCard.IsTraitor = true;
		var wait = Wait(ev.ticks);
		wait.AddWaitInterruptor<DeathEvent>(applyDeathEvent =>
		{
			if ((BattleCardsExtensions.Alive(SimContext.playerCards).Count == 0 && IsThereTraitor(SimContext.enemyCards)) ||
			    (BattleCardsExtensions.Alive(SimContext.enemyCards).Count == 0 && IsThereTraitor(SimContext.playerCards)))
				return true;
			return false;
		});
		yield return wait;
		targetCard.LockMotion.Add(ev);
		SimContext.ChangeTeam(targetCard);
		targetCard.IsTraitor = false;
		if (wait.IsInterrupted)
		{
			var secondWait = Wait(ev.ticks - wait.ElapsedTicks);
			yield return secondWait;
		}
		targetCard.LockMotion.Remove(ev);
	}

	private bool IsThereTraitor(List<BattleCard> cardList)
	{
		for (int i = 0; i < cardList.Count; i++)
		{
			if (cardList[i].IsTraitor) return true;
		}
		return false;
	}
}
