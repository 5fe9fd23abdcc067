/*
 * Config for the default Log module, keeping every base default.
 */
namespace LogModuleConfigs
{
    public class Global : LogModuleConfig<Global> { }
}
