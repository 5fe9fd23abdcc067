/*
 * Log module configuration type used to tag tutorial log output.
 */
namespace LogModuleConfigs
{
    public class Tutorial : global::LogModuleConfig<Tutorial>
    {
    }
}
