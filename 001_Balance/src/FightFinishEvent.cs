/// <summary>
/// Dataless battle event; BurnApplier uses it to end its waits early.
/// </summary>
public class FightFinishEvent : BattleEvent<FightFinishEvent>
{
}
