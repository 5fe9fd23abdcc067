// Stand-in for the AppsFlyer analytics plug-in: not supported here, so the game sends it nothing.
using System.Collections.Generic;

public static class AppsFlyer
{
    public static bool IsSupported { get { return false; } }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues) { }

    public static string getAppsFlyerId() { return null; }
}
