/*
 * Empty log configuration type; the Google Play Games network's private logger is keyed by it.
 */
namespace LogModuleConfigs
{
    public class Social : LogModuleConfig<Social>
    {
    }
}
