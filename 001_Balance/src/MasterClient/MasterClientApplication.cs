/*
 * Boots the master client. Awake adds Debug to the module's log levels and routes logger events to
 * the Unity console. It then attaches the balance accessor, balance switcher, balance singletons
 * and Thrift server components, in that order. Start logs the game version.
 */
#region

using UnityEngine;

#endregion

namespace MasterClient
{
    public class MasterClientApplication : MonoBehaviour
    {
        #region Logging
        class Log : LogModule<LogModuleConfigs.MasterClient>
        {
        }
        #endregion

        private void Awake()
        {
            // The |= keeps the levels already enabled, and the MasterClient config setter also
            // copies the result into its static logLevel.
            Logs.Internal.Singleton<LogModuleConfigs.MasterClient>.Instance.LogLevels |= LogLevel.Debug;

            Logger.OnLogEvent += OnLogEvent;

            gameObject.AddComponent<BalanceAccessor>();
            gameObject.AddComponent<BalanceSwitcher>();
            gameObject.AddComponent<GameBalanceSingletones>();
            gameObject.AddComponent<MasterClientServer>();
        }

        private void Start()
        {
            Log.i("Version: {0}", GameApplication.Version);
        }

        /// <summary>
        /// Errors and exceptions go to LogError, warnings to LogWarning, and everything else to
        /// Log; an Exception-level event also quits the application after it is printed.
        /// </summary>
        private void OnLogEvent(ref LogEvent logEvent)
        {
            switch (logEvent.logLevel)
            {
                case LogLevel.Error:
                case LogLevel.Exception:
                    Debug.LogError(logEvent.message);
                    break;

                case LogLevel.Warning:
                    Debug.LogWarning(logEvent.message);
                    break;

                case LogLevel.Info:
                case LogLevel.Debug:
                default:
                    Debug.Log(logEvent.message);
                    break;
            }

            if (logEvent.logLevel == LogLevel.Exception)
            {
                Application.Quit();
            }
        }
    }
}
