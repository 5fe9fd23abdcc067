/*
 * Carries one finished log record to handlers: wall-clock and unscaled game time, the module
 * config, level, text and stack trace.
 */
using System;
using System.Globalization;

public struct LogEvent
{
    public DateTime realTime;
    public float gameTime;
    public ILogModuleConfig logModuleConfig;
    public LogLevel logLevel;
    public string message;
    public string stackTrace;

    /// <summary>
    /// A full format gives a round-trip ISO timestamp with game time in parentheses; a short one
    /// gives only the time of day, e.g. 12:03:04.567 0012.500 for 12.5 s of game time.
    /// </summary>
    public string FormatTime( bool full )
    {
        return full
            ? string.Format( CultureInfo.InvariantCulture, "{0:o} ({1:0000.000})", realTime, gameTime )
            : string.Format( CultureInfo.InvariantCulture, "{0:HH:mm:ss.fff} {1:0000.000}", realTime, gameTime );
    }
}
