/*
 * Base for per-module log settings, each a lazily created singleton of its own subclass. By
 * default a module is enabled with every level in debug builds, and with only exceptions, errors
 * and warnings otherwise.
 */
using Logs.Internal;

public abstract class LogModuleConfig<TLogModuleConfig>
: Singleton<TLogModuleConfig>, ILogModuleConfig
where TLogModuleConfig : LogModuleConfig<TLogModuleConfig>, new()
{
    protected LogModuleConfig()
    {
        // Throws if the subclass names a type other than itself, because Instance and Name depend
        // on that type.
        CRTPChecker.Check<TLogModuleConfig>( this );

        Enabled = true;
        LogLevels = Logger.IsDebugBuild
            ? ( LogLevel.Exception | LogLevel.Error | LogLevel.Warning | LogLevel.Info | LogLevel.Debug | LogLevel.Todo )
            : ( LogLevel.Exception | LogLevel.Error | LogLevel.Warning );
    }

    public virtual string Name { get { return typeof( TLogModuleConfig ).Name; } }
    public virtual bool Enabled { get; set; }
    public virtual LogLevel LogLevels { get; set; }
}
