/*
 * Passes each hp update to the updated card's own OnUpdateHp trigger; the handler emits nothing
 * itself.
 */
using System.Collections.Generic;
using UnityEngine;


public class UpdateHpHandler : BattleEventHandler
{
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(UpdateHpEvent ev)
    {
        var card = SimContext.GetBattleCard(ev.cardId);
        card.OnTrigger(Balance.SkillCastTrigger.OnUpdateHp, SimContext , ev.cardId, ev);

		yield break;
    }
}
