/*
 * Holds the log level for the master-client log module. The static constructor reads it once from
 * the "logLevel" command-line argument, and the LogLevels override copies every later assignment
 * into that static property.
 */
namespace LogModuleConfigs
{
    public class MasterClient : LogModuleConfig<MasterClient>
    {
        public static LogLevel logLevel { get; private set; }

        static MasterClient()
        {
            var logLevelString = CommandLine.Get("logLevel");
            if (string.IsNullOrEmpty(logLevelString))
            {
                // keep compiletime default
                return;
            }
            try
            {
                // Enum.Parse also accepts numeric strings and comma-separated names, so "Info,
                // Debug" yields their combined value.
                var parsedLogLevel = (LogLevel)System.Enum.Parse(typeof(LogLevel), logLevelString);
                logLevel = parsedLogLevel;
            }
            catch (System.Exception)
            {
                // Will keep the previous value on failure
            }
        }

        public override LogLevel LogLevels
        {
            get { return base.LogLevels; }
            set
            {
                logLevel = value;
                base.LogLevels = value;
            }
        }
    }
}
