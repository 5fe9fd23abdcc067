/// <summary>
/// Dataless battle event that signals purely through its type.
/// </summary>
public class UnlockNextBattleSegmentEvent : BattleEvent<UnlockNextBattleSegmentEvent>
{
}
