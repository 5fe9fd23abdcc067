/// <summary>
/// Wait event bound to the battle context and event types so the simulator can queue it with other
/// BattleEvents.
/// </summary>
public class BattleWaitEvent : SimWaitEvent<BattleSimContext, BattleEvent>, BattleEvent
{
}
