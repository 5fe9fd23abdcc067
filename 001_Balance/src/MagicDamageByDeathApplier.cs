/*
 * Damage-on-death buffs. While a buff is active it keeps a closure in a shared list, and every
 * DeathEvent runs all the listed closures, raising the holder's magic or physical damage by the
 * event value. A buff stays listed for ev.ticks, or until another enable event of the same kind
 * targets the same card.
 */
using System;
using System.Collections.Generic;

public class MagicDamageByDeathApplier : BattleEventHandler
{
    /// <summary>
    /// This list is shared by all three handlers: the enable handlers add and remove entries, and
    /// the death handler runs them.
    /// </summary>
    private List<Func<CardId>> bonusActions = new List<Func<CardId>>();

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(EnableAddMagicDamageByDeathEvent ev)
    {
        var targetCard = SimContext.GetBattleCard(ev.targetCardId);

        if (!targetCard.IsReachable)
            yield break;

        Func<CardId> action = () =>
        {
            // The raise happens on every death while the buff is listed. It accumulates and is not
            // reversed when the buff ends.
            targetCard.stats.magicDamage += ev.value;
            return ev.targetCardId;
        };
        bonusActions.Add(action);

        var waiter = Wait(ev.ticks);
        // A new magic-damage enable on the same card ends this wait and removes this closure; the
        // new event's handler then adds its own.
        waiter.AddWaitInterruptor<EnableAddMagicDamageByDeathEvent>(evToCheck => ev.targetCardId == evToCheck.targetCardId);
        yield return waiter;

        bonusActions.Remove(action);
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(EnableAddPhysDamageByDeathEvent ev)
    {
        var targetCard = SimContext.GetBattleCard(ev.targetCardId);

        if (!targetCard.IsReachable)
            yield break;

        Func<CardId> action = () =>
        {
            targetCard.stats.physDamage += ev.value;
            return ev.targetCardId;
        };
        bonusActions.Add(action);

        var waiter = Wait(ev.ticks);
        waiter.AddWaitInterruptor<EnableAddPhysDamageByDeathEvent>(evToCheck => ev.targetCardId == evToCheck.targetCardId);
        yield return waiter;

        bonusActions.Remove(action);
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(DeathEvent ev)
    {
        // Runs on any DeathEvent; the event's fields are never read.
        foreach (var action in bonusActions)
            action();
        yield break;
    }
}
