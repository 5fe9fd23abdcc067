/*
 * Acts only on a card whose manual skill already holds the required mana at fight start. It waits
 * one tick at a time until the card is on the battlefield, then emits a single zero-amount
 * CollectManaEvent and stops.
 */
using System.Collections.Generic;

using UnityEngine;
using Assets.Sources.Battles.Events;

public class SkillEnableOnStart : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(CardStartFightEvent ev)
	{
		BattleCard card = SimContext.GetBattleCard (ev.cardId);

        if (card.manualSkill == null)
            yield break;

		if (false == card.manualSkill.collectedMana >= B.cardSettings.requiredMana)
            yield break;
		
		while(!card.IsDead)
		{
			if (false == card.OnBattlefield)
			{
				yield return WaitWithBattleFinishTernminator (1);
				continue;
			}

			yield return new CollectManaEvent() 
			{
				cardId = ev.cardId, 
				amount = 0
			};

			yield break;
		}
	}
}
