/*
 * Battle log settings: when battle logs are disabled, only errors and warnings are reported.
 */
namespace LogModuleConfigs
{
	public class Battle : LogModuleConfig<Battle>
	{
		public override LogLevel LogLevels
		{
			get
			{
				return B.battleSettings.LogsEnabled ? base.LogLevels : LogLevel.Error | LogLevel.Warning;
			}
			// The setter always stores the value, even while the getter overrides it.
			set
			{
				base.LogLevels = value;
			}
		}
	}
}
