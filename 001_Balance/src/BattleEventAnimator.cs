/// <summary>
/// Base binding the generic event animator to battle contexts and events, plus a battle-animation
/// log.
/// </summary>
public abstract class BattleEventAnimator : SimEventAnimator<BattleSimContext, BattleEvent, BattlePlayerSimContext>
{
	protected class Log : LogModule<LogModuleConfigs.BattleAnim>
	{
	}
}
