/*
 * On a card's death, emits one DropItemEvent per reward in every cardDrop entry whose CardId
 * matches the dead card's network id. With no drop list, nothing is emitted.
 */
using System.Collections.Generic;


public class LootHandler : BattleEventHandler
{
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(DeathEvent ev)
    {
        var drop = SimContext.cardDrop;
        if (drop != null)
        {
            var cardDrops = drop.FindAll(it => it.CardId == SimContext.GetBattleCard(ev.targetCardId).cardInstance.NetworkId);
            foreach (var cardDrop in cardDrops)
            {
                foreach (var item in cardDrop.Rewards)
                {
                    yield return new DropItemEvent()
                    {
                        cardId = ev.targetCardId,
                        item = item
                    };
                }
            }
        }
    }
}
