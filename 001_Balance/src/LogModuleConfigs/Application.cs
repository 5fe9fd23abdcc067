/*
 * Log config that GameApp's Log logs through, named by its own type argument.
 */
namespace LogModuleConfigs
{
	public class Application : LogModuleConfig<Application> { }
}
