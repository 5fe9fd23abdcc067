/*
 * Log module config, given itself as LogModuleConfig's type argument.
 */
namespace LogModuleConfigs
{
	public class Services : LogModuleConfig<Services> { }
}
