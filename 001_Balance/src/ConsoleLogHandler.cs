/*
 * Passes every log message to Unity's error console with its caller info appended.
 */
using UnityEngine;

public class ConsoleLogHandler : ILogHandler
{
    public void Handle (string msg, Log.Type type, string fileInfo)
    {
        Debug.LogError (msg + "  :  " + fileInfo);
    }
}
