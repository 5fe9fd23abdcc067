/*
 * Declares an empty log configuration type that NetworkUtils passes to LogModule.
 */
namespace LogModuleConfigs
{
    public class Statistics : LogModuleConfig<Statistics>
    {
       
    }

}
