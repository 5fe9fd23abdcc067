/*
 * Returns the fetched LocalNotification list and exposes a MaxAndroidNotificationId value.
 */
using System.Collections.Generic;

public interface IGetNotifications
{
	List<LocalNotification> GetFetchedNotifications();

	int MaxAndroidNotificationId { get; }
}
