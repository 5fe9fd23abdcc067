/// <summary>
/// Wait event bound to the battle context and event types so the simulator can queue it with other
/// BattleEvents.
/// </summary>
public class BattleWaitEvent : SimWaitEvent<BattleSimContext, BattleEvent>, BattleEvent
{
	/// <summary>
	/// Same as the base method, returning this wait so calls can be chained.
	/// </summary>
	public new BattleWaitEvent AddHandlerTerminator<T>(System.Func<T, bool> terminator) where T : BattleEvent
	{
		base.AddHandlerTerminator(terminator);
		return this;
	}

	public new BattleWaitEvent AddWaitInterruptor<T>(System.Func<T, bool> interruptor) where T : BattleEvent
	{
		base.AddWaitInterruptor(interruptor);
		return this;
	}
}
