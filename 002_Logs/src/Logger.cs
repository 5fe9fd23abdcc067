/*
 * Central log pipeline. Calls from other threads are queued and replayed on the main thread by a
 * hidden component's Update. On the main thread each call is filtered by the module config,
 * formatted into a LogEvent and passed to every registered handler. Unity console messages and
 * unhandled AppDomain exceptions are captured as their own modules, and in debug builds events are
 * echoed back to the Unity console. Static flags stop the loops these two directions could form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Lets Update also run in edit mode, so queued actions drain outside play mode.
/// </summary>
[ExecuteInEditMode]
public class Logger : MonoBehaviour
    {
        /// <summary>
        /// Module for messages received from Unity's console; Log gives it no name prefix, and
        /// GetStackTrace handles it separately.
        /// </summary>
        public class UnityDebugLog : LogModuleConfig<UnityDebugLog> { }

        /// <summary>
        /// Module for unhandled exceptions; its mask is fixed to Exception, and setting it has no
        /// effect.
        /// </summary>
        public class UnresolvedException : LogModuleConfig<UnresolvedException>
        {
            public override LogLevel LogLevels
            {
                get { return LogLevel.Exception; }
                set { }
            }
        }

        /// <summary>
        /// Handlers get the event by ref, so a change made by one handler is seen by the handlers
        /// after it.
        /// </summary>
        public delegate void OnLogEventDelegate( ref LogEvent logEvent );

        /// <summary>
        /// Handlers are kept in registration order; the same delegate can be added twice and then
        /// runs twice.
        /// </summary>
        public static event OnLogEventDelegate OnLogEvent
        {
            add { logHandlers.Add( value ); }
            remove { logHandlers.Remove( value ); }
        }


        private static readonly object lockObject = new object();
        private static Thread mainThread;
        /// <summary>
        /// Work posted from other threads; it is read and written under lockObject.
        /// </summary>
        private static Queue<Action> mainThreadActions;
        /// <summary>
        /// One buffer reused by every main-thread Log call and cleared at the start of each.
        /// </summary>
        private static StringBuilder stringBuilder;
        private static List<OnLogEventDelegate> logHandlers;
        /// <summary>
        /// Handlers now running; a handler that logs again is not given its own nested event.
        /// </summary>
        private static HashSet<OnLogEventDelegate> handlersInProcess;
        private static Logger instance;

        /// <summary>
        /// Set while this class writes to Unity's console, so HandleUnityDebugLogMessage ignores
        /// those messages.
        /// </summary>
        static bool usingUnityDebugLog = false;
        /// <summary>
        /// Stops recursion if logging an unhandled exception raises another one.
        /// </summary>
        static bool handlingUnresolvedException = false;


        public static bool IsDebugBuild { get; private set; }
        public static bool IsEditor { get; private set; }

        //MonoBehaviour for Main thread actions
        private void Update()
        {

            // Copies and clears the queue under the lock, then runs the actions outside it, so
            // other threads are not blocked meanwhile. Work enqueued during the run waits for the
            // next Update.
            Queue<Action> q;
            lock ( lockObject )
            {
                if ( mainThreadActions.Count == 0 )
                    return;

                q = new Queue<Action>( mainThreadActions );
                mainThreadActions.Clear();

            }


            if ( q == null )
                return;

            foreach ( var a in q )
            {
                a();
            }
        }

        static Logger()
        {
            IsDebugBuild = Debug.isDebugBuild;
            IsEditor = Application.isEditor;

            // The thread that first touches Logger is taken as the main thread; calls from any
            // other thread are deferred to Update.
            mainThread = Thread.CurrentThread;
            mainThreadActions = new Queue<Action>();

            stringBuilder = new StringBuilder();

            logHandlers = new List<OnLogEventDelegate>();
            handlersInProcess = new HashSet<OnLogEventDelegate>();

            AppDomain.CurrentDomain.UnhandledException += HandleUnresolvedException;
            // This callback can fire on any thread; Log defers such calls to the main thread.
            Application.logMessageReceivedThreaded += HandleUnityDebugLogMessage;
            if ( IsDebugBuild )
                OnLogEvent += LogEventToDebugLog;
        }

        /// <summary>
        /// Finds or creates the component whose Update drains the queue, hidden and kept out of
        /// saved scenes.
        /// </summary>
        static void EnsureLoggerGameObjectExists()
        {
            // Unity's bool conversion also treats a destroyed component as absent, so it is found
            // or created again.
            if ( instance )
                return;

            instance = FindObjectOfType<Logger>();
            if ( instance )
                return;

            var go = new GameObject( "[Logger]" );
            go.hideFlags = HideFlags.HideAndDontSave | HideFlags.HideInInspector;
            instance = go.AddComponent<Logger>();
        }


        internal static void Log<TLogModuleConfig>( LogLevel logLevel, string stackTrace, string msgOrFormat, params object[] args )
        where TLogModuleConfig : LogModuleConfig<TLogModuleConfig>, new()
        {
            // Off the main thread, the trace is captured now, while the caller's frames are still
            // on the stack. The whole call is then queued to rerun on the main thread with that
            // trace.
            if ( Thread.CurrentThread != mainThread )
            {
                lock ( lockObject )
                {
                    if ( string.IsNullOrEmpty( stackTrace ) )
                        stackTrace = GetStackTrace<TLogModuleConfig>( logLevel );

                    mainThreadActions.Enqueue( () => Log<TLogModuleConfig>( logLevel, stackTrace, msgOrFormat, args ) );
                }
                return;
            }

            EnsureLoggerGameObjectExists();

            var config = Singleton<TLogModuleConfig>.Instance;

            // E.g. a release config with mask Exception|Error|Warning (7) and level Info (8): 7 &
            // 8 is 0, so nothing is logged.
            bool shouldLog = config.Enabled && ( config.LogLevels & logLevel ) != 0;
            if ( !shouldLog )
                return;

            stringBuilder.Length = 0;
            if ( typeof( TLogModuleConfig ) != typeof( UnityDebugLog ) )
                stringBuilder.AppendFormat( "[{0}] ", config.Name );

            if ( logLevel == LogLevel.Todo )
                stringBuilder.Append( "TODO " );

            // With no args the text is appended literally, so braces in a plain message cannot
            // break formatting.
            if ( args.Length == 0 )
                stringBuilder.Append( msgOrFormat );
            else
                stringBuilder.AppendFormat( msgOrFormat, args );

            LogEvent logEvent;
            logEvent.realTime = DateTime.Now;
            logEvent.gameTime = Time.unscaledTime;
            logEvent.logModuleConfig = config;
            logEvent.logLevel = logLevel;
            logEvent.message = stringBuilder.ToString();
            // A trace that was captured before queuing or passed in by Unity is kept; only null is
            // replaced here.
            logEvent.stackTrace = stackTrace ?? GetStackTrace<TLogModuleConfig>( logLevel );

            // Count is read on every pass, so a handler added during dispatch is also called for
            // this event.
            for ( int i = 0; i < logHandlers.Count; ++i )
            {
                var handler = logHandlers[i];
                if ( handlersInProcess.Contains( handler ) )
                    continue;

                handlersInProcess.Add( handler );
                try
                {
                    handler( ref logEvent );
                }
                catch ( Exception ex )
                {
                    // Handler failures go to the Unity console with the flag set, so they are not
                    // captured again as UnityDebugLog events; the earlier flag value is then
                    // restored.
                    bool ulog = usingUnityDebugLog;
                    usingUnityDebugLog = true;
                    Debug.LogException( ex );
                    usingUnityDebugLog = ulog;
                }

                handlersInProcess.Remove( handler );
            }
        }
        
        /// <summary>
        /// With skip 3, the dropped frames are GetStackTrace, Log and the LogModule method, so the
        /// trace begins at the code that called e.g. Log.e. For exceptions in the Unity console
        /// module, no frames are skipped.
        /// </summary>
        internal static string GetStackTrace<TLogModuleConfig>( LogLevel logLevel )
        where TLogModuleConfig : LogModuleConfig<TLogModuleConfig>, new()
        {
            System.Diagnostics.StackTrace st;

            if ( typeof( TLogModuleConfig ) == typeof( UnityDebugLog ) )
            {
                if ( logLevel == LogLevel.Exception )
                    st = new System.Diagnostics.StackTrace( 0, true );
                else
                    st = new System.Diagnostics.StackTrace( 6, true );
            }
            else
            {
                st = new System.Diagnostics.StackTrace( 3, true ); //skip LogModule<TConfig>
            }

            return st.ToString();
        }

        /// <summary>
        /// Assert maps to Error and any unlisted type to Info. Only exceptions keep Unity's own
        /// trace; other messages get one from GetStackTrace.
        /// </summary>
        static void HandleUnityDebugLogMessage( string condition, string stackTrace, LogType type )
        {
            if ( usingUnityDebugLog )
                return;

            LogLevel logLevel;
            switch ( type )
            {
                case LogType.Exception: logLevel = LogLevel.Exception; break;
                case LogType.Error: logLevel = LogLevel.Error; break;
                case LogType.Assert: logLevel = LogLevel.Error; break;
                case LogType.Warning: logLevel = LogLevel.Warning; break;
                default /*case LogType.Log*/: logLevel = LogLevel.Info; break;
            }

            usingUnityDebugLog = true;
            Log<UnityDebugLog>( logLevel, ( logLevel == LogLevel.Exception ) ? stackTrace : null, condition );
            usingUnityDebugLog = false;
        }


        /// <summary>
        /// Logs only real Exception objects, with their own stack trace and a message such as
        /// "System.InvalidOperationException: text".
        /// </summary>
        static void HandleUnresolvedException( object sender, UnhandledExceptionEventArgs args )
        {
            if ( handlingUnresolvedException )
                return;

            if ( args == null )
                return;

            var ex = args.ExceptionObject as Exception;
            if ( ex == null )
                return;

            handlingUnresolvedException = true;
            Log<UnresolvedException>( LogLevel.Exception, ex.StackTrace, string.Format( "{0}: {1}", ex.GetType().FullName, ex.Message ) );
            handlingUnresolvedException = false;
        }


        /// <summary>
        /// Debug-build handler that echoes every event except those that came from the Unity
        /// console, so no message is echoed twice. Exception and Error both become LogError.
        /// </summary>
        static void LogEventToDebugLog( ref LogEvent logEvent )
        {
            if ( usingUnityDebugLog || logEvent.logModuleConfig == Singleton<UnityDebugLog>.Instance )
                return;

            // Makes the console callback for this message get ignored instead of logged again.
            usingUnityDebugLog = true;
            switch ( logEvent.logLevel )
            {
                case LogLevel.Exception:
                case LogLevel.Error: Debug.LogError( logEvent.message ); break;
                case LogLevel.Warning: Debug.LogWarning( logEvent.message ); break;
                default /* LogLevel.Info, LogLevel.Debug, LogLevel.Todo */: Debug.Log( logEvent.message ); break;
            }
            usingUnityDebugLog = false;
        }
    }
