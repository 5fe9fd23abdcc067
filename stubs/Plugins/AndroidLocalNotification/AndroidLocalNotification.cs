// Stand-in for the Android local-notification plug-in: there is no notification tray here, so nothing is shown.
using UnityEngine;

public static class AndroidLocalNotification
{
    public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor,
        bool sound, bool vibrate, bool lights, string bigIcon) { }

    public static void CancelNotification(int id) { }

    public static void HideAllNotification() { }
}
