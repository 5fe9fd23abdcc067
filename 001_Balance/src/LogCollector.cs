/*
 * Keeps recent console messages received through Log.logCallBack in a bounded queue. GetLogs
 * drains that queue into one newline-separated string.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

[System.Serializable]
public class LogEvent
{
    public string msg;
    public long timestamp;
    public LogType type;
    public string fileInfo;
}

public class LogCollector : SingletonComponent<LogCollector>
{
    private Queue<LogEvent> logs;
    public int maxLogSize = 50;

    public LogCollector()
    {
        logs = new Queue<LogEvent>();
    }

    protected override void AwakeSingleton()
    {
        Log.logCallBack += HandleLog;
    }

    void HandleLog(string logString, string stackTrace, LogType type)
    {
        LogEvent newLog = new LogEvent();
        newLog.msg = logString;
        newLog.fileInfo = stackTrace;
        newLog.type = type;

        logs.Enqueue(newLog);

        // Trimming happens after the enqueue at Count >= maxLogSize, so at most maxLogSize - 1
        // entries remain, for example 49 with the default 50.
        if (logs.Count >= maxLogSize)
        {
            logs.Dequeue();
        }
    }

    public static string GetLogs()
    {
        if (Instance == null)
            return string.Empty;

        var sb = new StringBuilder();
        sb.Append("\n");

        // Dequeuing empties the buffer, so a second call returns only messages logged since the
        // first. Only msg is kept in the output; type and fileInfo are dropped.
        while (Instance.logs.Count > 0)
        {
            sb.Append(Instance.logs.Dequeue().msg);
            sb.Append("\n");
        }

        return sb.ToString();
    }
}
