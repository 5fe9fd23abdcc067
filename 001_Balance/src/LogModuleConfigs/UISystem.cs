/*
 * Log config that LoadingManager's Log logs through, named by its own type argument.
 */
namespace LogModuleConfigs
{
	public class UISystem : LogModuleConfig<UISystem> { }
}
