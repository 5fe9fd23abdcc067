/*
 * Schedules and cancels local push notifications. Registered notifiers supply LocalNotification
 * entries, and LocalNotificationManager collects them, sorts them by delay and drops those that
 * come too early or too close together before each is sent to Android. LocalNotificationsListener
 * drives this from Unity callbacks: it schedules when the app pauses or quits and cancels when the
 * app resumes. Sending only happens after LocalNotifications is enabled, which the manager does
 * when it is first created.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LogModuleConfigs
{
    public class PushNotifications : LogModuleConfig<PushNotifications>
    {
    }
}

/// <summary>
/// Scheduled notification Representation
/// </summary>
[System.Serializable]
public class LocalNotification
{
    public string Title;
    public string Body;
    public string Action;

    /// <summary>
    /// The notification sound file which will be played when this notification fires
    /// </summary>
    public string soundFile;


    /// <summary>
    /// Android-specific notification parameters
    /// </summary>
    public AndroidParameters androidParameters = new AndroidParameters();

    public class AndroidParameters
    {
        /// <summary>
        /// The android notification id. This is used when recalling the notification.
        /// </summary>
        public int id;
    }

    /// <summary>
    /// iOS-specific notification parameters
    /// </summary>
    public iOSParameters iosParameters = new iOSParameters();

    public class iOSParameters
    {
        /// <summary>
        /// Indicates the number to display as the application’s icon badge. This number will be displayed when the notification fires.
        /// </summary>
        public int badgeNumber;
    }

    /// <summary>
    /// The delay is measured from the moment of scheduling and is truncated to whole seconds when
    /// sent.
    /// </summary>
    [HideInInspector]
    public System.TimeSpan notifyAfter;
}

/// <summary>
/// Provides static methods for creating and passing simple <see cref="LocalNotification"/>s for scheduling.
/// </summary>
public class LocalNotifications
{
    /// <summary>
    /// Schedule a local notification.
    /// </summary>
    /// <param name="notification">The notification to schedule</param>
    public static void ScheduleLocalNotification(LocalNotification notification)
    {
        // enabled starts false and is set only through Enable, so calls made before that return
        // silently.
        if (!enabled)
            return;
        
        var delay = notification.notifyAfter;

        LogModule<LogModuleConfigs.PushNotifications>.i("Schedule local notification {0} '{1}' after {2}", notification.androidParameters.id, notification.Body, delay);

        // The delay is cast to long seconds, so 90.7 seconds becomes 90.
        AndroidLocalNotification.SendNotification(notification.androidParameters.id, (long)delay.TotalSeconds, notification.Title, notification.Body, new Color32(0, 0, 0, 0), true, true, true, string.Empty);
    }

    /// <summary>
    /// Cancels all scheduled local notifications.
    /// </summary>
    public static void CancelAllLocal(int maxAndroidNotificationId)
    {
        LogModule<LogModuleConfigs.PushNotifications>.i("Cancel All Local Notifications ids from 0 to {0}",maxAndroidNotificationId);

        // Every id from 0 to the maximum, inclusive, is cancelled, so notifier ids must lie in
        // that range to be recalled. With a maximum of 0, only id 0 is cancelled.
        for (int i = 0; i <= maxAndroidNotificationId; i++)
        {
            AndroidLocalNotification.CancelNotification(i);
        }

        AndroidLocalNotification.HideAllNotification();
    }

    static bool enabled = false;
    public static void Enable(bool enable)
    {
        enabled = enable;
    }
    public static bool IsEnabled()
    {
        return enabled;
    }

    class Log : LogModule<LogModuleConfigs.PushNotifications>{}
}

/// <summary>
/// Use this to relay application focus enter/exit events to manager.
/// </summary>
public class LocalNotificationsListener : MonoBehaviour
{
    /// <summary>
    /// Pausing schedules everything pending, and resuming cancels those notifications while the app
    /// is back in the foreground.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
            LocalNotificationManager.GetInstance().ScheduleAll();
        else
            LocalNotificationManager.GetInstance().CancelAll();
    }

    void OnApplicationQuit()
    {
        LocalNotificationManager.GetInstance().ScheduleAll();
    }
}

public class LocalNotificationManager
{
    static LocalNotificationManager instance;

    List<LocalNotification> notifications = new List<LocalNotification>();
    List<IGetNotifications> notifiers = new List<IGetNotifications>();

    void ClearPending()
    {
        notifications.Clear();
    }

    void FetchFromNotifiers()
    {
        // The list is rebuilt from scratch on each fetch, so repeated ScheduleAll calls do not
        // accumulate duplicates.
        ClearPending();
        foreach (var notifier in notifiers)
            notifications.AddRange(notifier.GetFetchedNotifications());
    }

    void SortNotifications()
    {
        notifications.Sort((left, right) =>
            {
                // The difference is cast to int seconds, so delays less than a second apart
                // compare as equal. For example, 10.4 s against 10.0 s gives 0.
                return (int)(left.notifyAfter - right.notifyAfter).TotalSeconds;
            }
        );
    }


    void RemoveByTimeInterval()
    {
        var intervalBetweenNotifications = System.TimeSpan.FromMinutes(5);

        var firstNotificationMinDelay = System.TimeSpan.FromMinutes(5);

        // Both 5-minute defaults apply when the settings object tests false.
        if (settigns)
        {
            intervalBetweenNotifications = settigns.intervalBetweenNotifications;
            firstNotificationMinDelay = settigns.firstNotificationMinDelay;
        }

        var newnotifications = new List<LocalNotification>();
        // This relies on the list already being sorted. Entries earlier than the minimum delay are
        // dropped. With both values at 5 minutes and delays of 3, 6, 8 and 12 minutes, 3 is
        // dropped, 6 is kept, 8 is dropped because it is only 2 minutes after 6, and 12 is kept.
        foreach (var n in notifications)
        {
            if (n.notifyAfter < firstNotificationMinDelay)
                continue;
            if (newnotifications.Count == 0)//first notification
            {
                newnotifications.Add(n);
                continue;
            }
            // The gap is measured from the last kept entry, not from the last one seen.
            var delta = n.notifyAfter - newnotifications[newnotifications.Count - 1].notifyAfter;

            if (delta < intervalBetweenNotifications)
                continue;

            newnotifications.Add(n);
        }
        notifications = newnotifications;
    }

    public void RemoveAll()
    {
        // Only the notifier list is cleared. Pending notifications stay until the next fetch.
        notifiers.Clear();
    }

    public void AddNotifier(IGetNotifications notifier)
    {
        notifiers.Add(notifier);
    }

    public void RemoveNotifier(IGetNotifications notifier)
    {
        notifiers.Remove(notifier);
    }

    /// <summary>
    /// The singleton instance is read again on every access.
    /// </summary>
    Balance.NotificationSettings settigns { get { return Balance.SingletonBalanceObject<Balance.NotificationSettings>.Instance; } }

    public void ScheduleAll()
    {
        FetchFromNotifiers();
        SortNotifications();

        // Filtering must come after sorting, because it compares each entry with the previously
        // kept one.
        RemoveByTimeInterval();

        foreach (var n in notifications)
        {
            LocalNotifications.ScheduleLocalNotification(n);
        }
    }

    public void CancelAll()
    {
        // Starting at 0 means id 0 is cancelled even when no notifiers are registered.
        int maxAndroidNotificationId = 0;
        foreach (var notifier in notifiers)
            maxAndroidNotificationId = Mathf.Max(maxAndroidNotificationId, notifier.MaxAndroidNotificationId);
        LocalNotifications.CancelAllLocal(maxAndroidNotificationId);
    }

    /// <summary>
    /// The manager is created lazily on the first call, and that first call also enables
    /// LocalNotifications.
    /// </summary>
    public static LocalNotificationManager GetInstance()
    {
        if (instance == null)
        {
            instance = new LocalNotificationManager();
            LocalNotifications.Enable(true);
        }
        return instance;
    }
}
