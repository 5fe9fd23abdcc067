/*
 * Static logger with leveled calls. e, w and i funnel into LogArray, which drops messages above
 * the configured level and notifies registered ILogHandlers with the caller's class, file and
 * line. It then prints the message. When Unity's non-public LogPlayerBuildError method was found
 * by reflection, it prints a colored, clickable stack listing through that method; otherwise it
 * uses the plain Debug calls. Separately, every Unity console message is forwarded to logCallBack
 * subscribers. The static constructor does both the reflection lookup and the console subscription
 * before any member is first used.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using UnityEngine;

public class Log
{
    /// <summary>
    /// Order matters: a message passes only when its value is not above level, so ALL (4) lets
    /// ERROR, WARNING and INFO through, while a level of WARNING (2) would drop INFO (3).
    /// </summary>
    public enum Type
    {
        NON = 0,
        ERROR = 1,
        WARNING = 2,
        INFO = 3,
        ALL = 4
    }

    private static bool enableTodoLogs = false;

    public static readonly bool enabled = true;
    public static readonly Type level = Type.ALL;
    public static readonly bool showParameters = true;

    /// <summary>
    /// Set once in the static constructor; whether it is null selects which output path LogArray
    /// takes.
    /// </summary>
    static MethodBase mUnityLogError;
    private static List<ILogHandler> handlers = new List<ILogHandler>();

    public static event Application.LogCallback logCallBack;

    static Log()
    {
        // Looked up by name as a non-public static method of UnityEngine.Debug; the result is null
        // when Unity has no such method, and that selects the plain Debug fallback.
        mUnityLogError = typeof(Debug).GetMethod("LogPlayerBuildError", BindingFlags.NonPublic | BindingFlags.Static);
        // Subscribed from the static constructor, so logCallBack receives nothing that Unity
        // logged before Log was first touched.
        Application.logMessageReceived += HandleConsoleLogs;
    }

    /// <summary>
    /// Unity passes the condition, the stack trace and the type; the stack trace is forwarded
    /// unchanged in the second slot.
    /// </summary>
    private static void HandleConsoleLogs(string msg, string fileInfo, LogType type)
    {
        if (logCallBack != null)
        {
            logCallBack(msg, fileInfo, type);
        }
    }

    public static void e(string msg)
    {
        LogArray(msg, Log.Type.ERROR);
    }

    public static void w(string msg)
    {
        LogArray(msg, Log.Type.WARNING);
    }

    public static void i(string msg)
    {
        LogArray(msg, Log.Type.INFO);
    }

    public static void TODO(string msg)
    {
        if (!enableTodoLogs)
            return;

        if (Application.platform == RuntimePlatform.OSXEditor
            || Application.platform == RuntimePlatform.WindowsEditor)
            LogArray("TODO: " + msg, Log.Type.ERROR);
    }

    public static void AddLogHandler(ILogHandler handler)
    {
        handlers.Add(handler);
    }

    static void Handle(string msg, Log.Type logLevel, StackFrame[] stackFrames)
    {
        const int indexOfStackFrame = 2;
        if (handlers.Count > 0 && stackFrames.Length > indexOfStackFrame)
        {
            string classStack = stackFrames[indexOfStackFrame].GetMethod().DeclaringType.FullName;
            string fileInfo = FormatFileName(stackFrames[indexOfStackFrame].GetFileName());
            int lineNumber = stackFrames[indexOfStackFrame].GetFileLineNumber();
            foreach (var handler in handlers)
                handler.Handle(msg, logLevel, classStack + " (at " + fileInfo + ":" + lineNumber + ")");
        }
    }

    static void LogArray(string msg, Log.Type logLevel)
    {
        if (!enabled)
            return;

        // Example: with level ALL (4), INFO (3) passes because 3 > 4 is false.
        if (logLevel > level)
            return;

        if (mUnityLogError == null)
        {
            switch (logLevel)
            {
                case Type.ERROR:
                    Debug.LogError(msg);
                    break;

                case Type.WARNING:
                    Debug.LogWarning(msg);
                    break;

                case Type.INFO:
                    Debug.Log(msg);
                    break;
                default:
                    Debug.Log(msg);
                    break;
            }

            // Handlers are still notified on the fallback path, after the Debug call.
            StackTrace st = new StackTrace(true);
            Handle(msg, logLevel, st.GetFrames());
            return;
        }

        var sf = new StackTrace(true);

        var frames = sf.GetFrames();

        Handle(msg, logLevel, frames);

        // Builds Unity rich text: the message, a small colored level tag, then one line per stack
        // frame.
        var text = new StringBuilder();

        int line = 0;
        string file = string.Empty;
        int column = 0;

        text.Append(msg);

        string colorType = string.Empty;

        switch (logLevel)
        {
            case Type.ERROR:
                colorType = "red";
                break;
            case Type.WARNING:
                colorType = "yellow";
                break;
            case Type.INFO:
                colorType = "green";
                break;
            default:
                colorType = "green";
                break;
        }
        text.Append("<color=" + colorType + "><size=12>");
        text.Append(" ");
        text.Append(logLevel.ToString());
        text.Append("</size></color>");
        text.Append("\n");

        // Frames declared in Log are skipped. The first frame outside Log supplies the file, line
        // and column for the console click-through, and it and every later frame are listed.
        bool isFirst = false;

        for (int fi = 0; fi < frames.Length; fi++)
        {
            var method = frames[fi].GetMethod();

            if (!isFirst && method.DeclaringType != typeof(Log))
            {
                file = FormatFileName(frames[fi].GetFileName());
                line = frames[fi].GetFileLineNumber();
                column = frames[fi].GetFileColumnNumber();
                isFirst = true;
            }

            if (isFirst)
            {
                text.Append("<color=blue>");
                text.Append(method.DeclaringType.FullName);
                text.Append(":");
                text.Append(method.Name);
                text.Append("(");
                if (showParameters)
                {
                    var pi = method.GetParameters();
                    // Only parameter type names are written, comma-separated, for example
                    // "(String, Int32)".
                    for (int fp = 0; fp < pi.Length; fp++)
                    {
                        text.Append(pi[fp].ParameterType.Name);
                        if (fp + 1 < pi.Length)
                            text.Append(", ");
                    }
                }
                text.Append(")");
                text.Append("</color>");
                text.Append(" (at ");

                text.Append(FormatFileName(frames[fi].GetFileName()));
                text.Append(":");
                text.Append(frames[fi].GetFileLineNumber() + "");
                text.Append(")");
                text.Append("\n");
            }
        }

        // The argument order (text, file, line, column) has to match the reflected method's
        // parameters.
        mUnityLogError.Invoke(null, new object[] { text.ToString(), file, line, column });
    }

    static string FormatFileName(string file)
    {
        if (file == null)
            return string.Empty;

        // Keeps the path from "Assets" on: with dataPath "/proj/Assets" (12 chars), 6 chars are
        // removed, so "/proj/Assets/A.cs" becomes "Assets/A.cs". The file path is expected to lie
        // under the project folder.
        return file.Remove(0, (Application.dataPath.Length - "Assets".Length));
    }
}
