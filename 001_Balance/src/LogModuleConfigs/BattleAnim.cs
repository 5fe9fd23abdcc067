namespace LogModuleConfigs
{
	public class BattleAnim : LogModuleConfig<BattleAnim>
	{
		public override global::LogLevel LogLevels
		{
			get
			{
				// With logs off, only animation events, battle events, errors and warnings pass.
				// With logs on, the configured levels apply.
				if (B.battleSettings.LogsEnabled)
				{
					return base.LogLevels;
				}
				return LogLevel.BattleAnimationEvents | LogLevel.BattleEvents | LogLevel.Errors | LogLevel.Warnings;
			}
			set
			{
				base.LogLevels = value;
			}
		}
	}
}
