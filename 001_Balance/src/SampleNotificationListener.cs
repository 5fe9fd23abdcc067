/*
 * Example listener that cancels pending notifications on Start, registers itself as a notifier,
 * and supplies no notifications with a maximum id of 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class SampleNotificationListener : LocalNotificationsListener, IGetNotifications
{
    void Start()
    {
        LocalNotificationManager.GetInstance().CancelAll();
        LocalNotificationManager.GetInstance().AddNotifier(this);
    }

    public int MaxAndroidNotificationId { get { return 0; } }

    public List<LocalNotification> GetFetchedNotifications()
    {
        return new List<LocalNotification>();
    }
}
