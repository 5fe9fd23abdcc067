/*
 * Declares the log module configuration used for announcement logging.
 */
namespace LogModuleConfigs
{
    public class Announcement : global::LogModuleConfig<Announcement> { }
}
