using Logs.Internal;

public class LogModule<TLogModuleConfig>
where TLogModuleConfig : LogModuleConfig<TLogModuleConfig>, new()
{
    /// <summary>
    /// Passes a single object as a one-argument format, so Logger formats it with AppendFormat
    /// instead of appending it as literal text.
    /// </summary>
    const string kObjectFormat = "{0}";

    public static void e( object obj )
    {
        Logger.Log<TLogModuleConfig>( LogLevel.Error, null, kObjectFormat, obj );
    }

    public static void e( string format, params object[] args )
    {
        Logger.Log<TLogModuleConfig>( LogLevel.Error, null, format, args );
    }


    public static void w( object obj )
    {
        Logger.Log<TLogModuleConfig>( LogLevel.Warning, null, kObjectFormat, obj );
    }

    public static void w( string format, params object[] args )
    {
        Logger.Log<TLogModuleConfig>( LogLevel.Warning, null, format, args );
    }


    public static void i( object obj )
    {
        Logger.Log<TLogModuleConfig>( LogLevel.Info, null, kObjectFormat, obj );
    }

    public static void i( string format, params object[] args )
    {
        Logger.Log<TLogModuleConfig>( LogLevel.Info, null, format, args );
    }


    public static void d( object obj )
    {
        if ( Logger.IsDebugBuild )
            Logger.Log<TLogModuleConfig>( LogLevel.Debug, null, kObjectFormat, obj );
    }

    public static void d( string format, params object[] args )
    {
        if ( Logger.IsDebugBuild )
            Logger.Log<TLogModuleConfig>( LogLevel.Debug, null, format, args );
    }


    public static void TODO( object obj )
    {
        if ( Logger.IsEditor )
            Logger.Log<TLogModuleConfig>( LogLevel.Todo, null, kObjectFormat, obj );
    }

    public static void TODO( string format, params object[] args )
    {
        if ( Logger.IsEditor )
            Logger.Log<TLogModuleConfig>( LogLevel.Todo, null, format, args );
    }
}


/// <summary>
/// Default module: Log.e, Log.w and the others log under the Global config and are tagged "[Global]
/// ".
/// </summary>
public class Log : LogModule<LogModuleConfigs.Global> { }
