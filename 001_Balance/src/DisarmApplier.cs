/*
 * While the target is reachable, the event itself is held in its LockMotion for ev.ticks with a
 * popup and then removed, so overlapping disarms lift independently.
 */
using System.Collections.Generic;

public class DisarmApplier : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(DisarmEvent ev)
	{
		var targetCard = SimContext.GetBattleCard(ev.targetCardId);

		if (targetCard.IsReachable)
		{
			targetCard.LockMotion.Add(ev);
			yield return new ShowPopupTextEvent
			{
                targetCardId = ev.targetCardId,
                textType = Balance.GameSettings.VisualSettings.BattleTextType.Disarm,
                text = LC.T("battle_disarm"),
            };

			yield return Wait(ev.ticks);
			targetCard.LockMotion.Remove(ev);
		}
	}
}
