using UnityEngine;

namespace Balance
{
    /// <summary>
    /// Overrides the five-minute defaults used when LocalNotificationManager filters notifications.
    /// </summary>
    public class NotificationSettings : SingletonBalanceObject<NotificationSettings>
    {
        /// <summary>
        /// Sets the interval between push notifications
        /// </summary>
        public TimeSpanContainer intervalBetweenNotifications;
        
        /// <summary>
        /// Sets the minimum amount of time before the first push notification
        /// </summary>
        public TimeSpanContainer firstNotificationMinDelay;    
    }

}
