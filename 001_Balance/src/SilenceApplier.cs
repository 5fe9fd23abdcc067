/*
 * Silences a reachable target by holding the event in its Silent collection for ev.ticks. A
 * SilenceOrStunEvent is resolved by a random choice between silence and stun.
 */
using System.Collections.Generic;
using UnityEngine;

public class SilenceApplier : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(SilenceEvent ev)
	{
		var targetCard = SimContext.GetBattleCard(ev.targetCardId);
		if (!targetCard.IsReachable)
		{
			yield break;
		}

		targetCard.Silent.Add(ev);

		yield return new ShowPopupTextEvent()
		{
			targetCardId = ev.targetCardId,
			textType = Balance.GameSettings.VisualSettings.BattleTextType.Silence,
			text = LC.T("battle_silence")
		};

		yield return Wait(ev.ticks);

		targetCard.Silent.Remove(ev);
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(SilenceOrStunEvent ev)
	{
		// The new events carry only target and ticks, no performer.
		if (SimContext.random.NextBool())
		{
			var silenceEvent = new SilenceEvent();
			silenceEvent.targetCardId = ev.targetCardId;
			silenceEvent.ticks = ev.ticks;

			yield return silenceEvent;
		}
		else
		{
			var stunEvent = new ApplyStunEvent();
			stunEvent.targetCardId = ev.targetCardId;
			stunEvent.ticks = ev.ticks;

			yield return stunEvent;
		}
	}
}
