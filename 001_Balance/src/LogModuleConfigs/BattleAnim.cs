namespace LogModuleConfigs
{
	public class BattleAnim : LogModuleConfig<BattleAnim>
	{
		public override global::LogLevel LogLevels
		{
			get
			{
				// With logs off, only errors and warnings pass.
				// With logs on, the configured levels apply.
				if (B.battleSettings.LogsEnabled)
				{
					return base.LogLevels;
				}
				return LogLevel.Error | LogLevel.Warning;
			}
			set
			{
				base.LogLevels = value;
			}
		}
	}
}
