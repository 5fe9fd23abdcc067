/*
 * Generic base for battle simulation events, holding per-type static handler and animator wrappers
 * plus shared presentation settings: offscreen target, extra delay ticks and sequencing.
 */
using NetworkProtocol;

public abstract class BattleEvent<T> : BattleEvent, SimEvent<BattleSimContext> where T : BattleEvent<T>
{
	protected static SimEventHandlerMethodWrapper<T, BattleEvent> aotHandlerWrapper;
	protected static SimEventAnimatorMethodWrapper<T, BattleEvent> aotAnimatorWrapper;

	/// <summary>
	/// The constructor passes itself to CRTPChecker with the type argument T.
	/// </summary>
	protected BattleEvent() { CRTPChecker.Check<T>(this); }

	public OffscreenTargetSetting offscreenTarget { get; set; }
	public int extraDelayTicks { get; set; }
	public bool sequenced { get; set; }
}
