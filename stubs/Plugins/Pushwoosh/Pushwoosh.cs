// Stand-in for the Pushwoosh push-notification plug-in: push notifications are not available here, so
// registering answers with a failure.
using System;
using UnityEngine;

public class Pushwoosh
{
    public static string ApplicationCode;
    public static string GcmProjectNumber;

    public static Pushwoosh Instance { get; } = new Pushwoosh();

    public event Action<string> OnRegisteredForPushNotifications;
    public event Action<string> OnFailedToRegisteredForPushNotifications;
    public event Action<string> OnPushNotificationsReceived;

    public void SetParent(GameObject parent) { }

    public void RegisterForPushNotifications()
    {
        if (OnFailedToRegisteredForPushNotifications != null) OnFailedToRegisteredForPushNotifications("Push notifications are not available here");
    }
}
