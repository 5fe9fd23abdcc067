/*
 * Declares the log configuration type that emulated-server services log under.
 */
using LogModuleConfigs;

namespace LogModuleConfigs
{
	public class EmuServer : LogModuleConfig<EmuServer>
	{
		public EmuServer()
		{
		}
	}
}
