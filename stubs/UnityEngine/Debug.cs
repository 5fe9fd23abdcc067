// Stand-in for the Unity engine: Debug, whose messages go to Application.logMessageReceived(Threaded).
using System;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        /// <summary>
        /// This is always true in the stub, but Unity gives true only in development builds and in
        /// the Editor.
        /// </summary>
        public static bool isDebugBuild { get { return true; } }

        public static void Log(object message) { Application.Send(Convert.ToString(message), Environment.StackTrace, LogType.Log); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Application.Send(Convert.ToString(message), Environment.StackTrace, LogType.Warning); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
        public static void LogError(object message) { Application.Send(Convert.ToString(message), Environment.StackTrace, LogType.Error); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogException(Exception exception)
        {
            Application.Send(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);
        }
        public static void LogException(Exception exception, Object context) { LogException(exception); }
        public static void Assert(bool condition) { if (!condition) Application.Send("Assertion failed", Environment.StackTrace, LogType.Assert); }
        public static void Assert(bool condition, object message) { if (!condition) Application.Send(Convert.ToString(message), Environment.StackTrace, LogType.Assert); }
        /// <summary>
        /// These do nothing in this stub, whereas Unity draws the line in the Scene view or pauses
        /// the Editor.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void Break() { }
        public static void DebugBreak() { }
    }
}
