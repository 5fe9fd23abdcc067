/// <summary>
/// Battle event without fields; its type is the whole message.
/// </summary>
public class SwitchBattleSegmentEvent : BattleEvent<SwitchBattleSegmentEvent>
{
}
