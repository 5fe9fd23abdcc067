/*
 * Applies stat and range changes carried by battle events to cards. Each handler looks up its card
 * and does nothing if that card is not reachable. The dodge change is undone after a wait, while
 * range changes overwrite RangeLines and are not restored.
 */
using System.Collections.Generic;
using Balance;
using NetworkProtocol;

public class ChangeStatApplier : BattleEventHandler
{
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(ApplyDodgeBuffEvent ev)
    {
        BattleCard targetCard = this.SimContext.GetBattleCard(ev.targetCardId);
        if (!targetCard.IsReachable)
        {
            yield break;
        }
        // Adding and later subtracting the same value lets overlapping dodge buffs stack, with
        // each one removing only its own share.
        targetCard.stats.dodge += ev.value;
        BattleWaitEvent b = this.Wait(ev.ticks);
        yield return b;
        // Runs when the handler resumes after the wait; reachability is not checked again, so a
        // card that became unreachable still loses the buff.
        targetCard.stats.dodge -= ev.value;
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(RangeSetEvent ev)
    {
        BattleCard targetCard = this.SimContext.GetBattleCard(ev.targetCardId);
        if (!targetCard.IsReachable)
        {
            yield break;
        }
        // The cast truncates toward zero, so a value of 2.9 sets 2 lines.
        targetCard.RangeLines = (int) ev.value;
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(RangeSetMeleeEvent ev)
    {
        BattleCard targetCard = this.SimContext.GetBattleCard(ev.targetCardId);
        if (!targetCard.IsReachable)
        {
            yield break;
        }
        // The melee, middle and long variants read the line count from battle settings when the
        // event is handled.
        targetCard.RangeLines = B.battleSettings.meleeRange;
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(RangeSetMiddleEvent ev)
    {
        BattleCard targetCard = this.SimContext.GetBattleCard(ev.targetCardId);
        if (!targetCard.IsReachable)
        {
            yield break;
        }
        targetCard.RangeLines = B.battleSettings.middleRange;
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(RangeSetLongEvent ev)
    {
        BattleCard targetCard = this.SimContext.GetBattleCard(ev.targetCardId);
        if (!targetCard.IsReachable)
        {
            yield break;
        }
        targetCard.RangeLines = B.battleSettings.longRange;
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(RangeSetSelfEvent ev)
    {
        // The Self variants change the performer's range instead of the target's, with the same
        // reachability check applied to the performer.
        BattleCard performerCard = this.SimContext.GetBattleCard(ev.performerCardId);
        if (!performerCard.IsReachable)
        {
            yield break;
        }

        // Same truncating cast as RangeSetEvent.
        performerCard.RangeLines = (int)ev.value;
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(RangeSetMeleeSelfEvent ev)
    {
        BattleCard performerCard = this.SimContext.GetBattleCard(ev.performerCardId);
        if (!performerCard.IsReachable)
        {
            yield break;
        }

        performerCard.RangeLines = B.battleSettings.meleeRange;
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(RangeSetMiddleSelfEvent ev)
    {
        BattleCard performerCard = this.SimContext.GetBattleCard(ev.performerCardId);
        if (!performerCard.IsReachable)
        {
            yield break;
        }

        performerCard.RangeLines = B.battleSettings.middleRange;
    }

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(RangeSetLongSelfEvent ev)
    {
        BattleCard performerCard = this.SimContext.GetBattleCard(ev.performerCardId);
        if (!performerCard.IsReachable)
        {
            yield break;
        }

        // The last range event handled wins, because each one overwrites RangeLines.
        performerCard.RangeLines = B.battleSettings.longRange;
    }
}
