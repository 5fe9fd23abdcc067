/*
 * Schedules local reminders for the game. On start it registers with the notification manager and
 * cancels pending reminders. When the manager fetches, it builds reminders for full energy,
 * restored skill points, a common shop refresh and upcoming daily energy quests. Each reminder is
 * built only when the session is online and the player enabled its type in the profile, and each
 * gets a fixed id.
 */
using System;
using System.Collections.Generic;
using Balance;
using NetworkProtocol;
using NetworkProtocol.Shops;
using System.Linq;
using UnityEngine;

public class GameNotificationListener : LocalNotificationsListener, IGetNotifications
{
	#region Monobehaviour

	void Start()
	{
		LocalNotificationManager.GetInstance().AddNotifier(this);
		// Drops any previously scheduled reminders once this listener is registered.
		LocalNotificationManager.GetInstance().CancelAll();
	}

	void OnDestroy()
	{
		LocalNotificationManager.GetInstance().RemoveNotifier(this);
	}

	#endregion

	#region IGetNotifications

	/// <summary>
	/// Returns an empty list when offline. Otherwise each builder returns null when its reminder is
	/// disabled or not needed, and nulls are left out.
	/// </summary>
	public List<LocalNotification> GetFetchedNotifications()
	{
		var result = new List<LocalNotification>();

		if(!R.sessionController.IsInOnlineState)
			return result;

		var fullStaminaNotification = GetFullStaminaNotification();
		if(fullStaminaNotification != null) result.Add(fullStaminaNotification);

		var skillsRestoredNotification = GetSkillPointsRestoredNotification();
		if(skillsRestoredNotification != null) result.Add(skillsRestoredNotification);

		var commonShopNotification = GetCommonShopUpdatedNotification();
		if(commonShopNotification != null) result.Add(commonShopNotification);

		result.AddRange(GetEnergyQuestAvailableNotifications());

		return result;
	}

	/// <summary>
	/// Ids in use are 1, 2 and 3 for the single reminders, and 4 and 5 for the two energy quest
	/// reminders.
	/// </summary>
	public int MaxAndroidNotificationId
	{
		get { return 5; }
	}

	#endregion

	#region utils

	private bool IsLocalNotificationEnabled(LocalNotificationType type)
	{
		// A type with no entry in the profile list counts as disabled.
		var notify = R.profile.LocalNotifications.Notifications.Find(n => n.Type == type);
		return notify != null && notify.Enabled;
	}

	private LocalNotification GetFullStaminaNotification()
	{
		if(!IsLocalNotificationEnabled(LocalNotificationType.FullStamina))
			return null;

		if(R.profile.Energy.Value >= R.profile.Energy.MaxEnergy)
			return null;

		var notification = new LocalNotification();
		notification.Title = LC.T("gameTitle");
		// The next refill is already timed, so only the units after it need full periods. Example:
		// max 10, value 7, a 60-minute period and 15 minutes to the next refill give 2 × 60 + 15 =
		// 135 minutes.
		var restorationCount = R.profile.Energy.MaxEnergy - R.profile.Energy.Value - 1;
		notification.notifyAfter = TimeSpan.FromMinutes(restorationCount * R.profile.Energy.RestorationPeriod.TotalMinutes) + R.profile.Energy.TimeUntilNextRefill;
		notification.Body = LC.T("push_full_stamina_desc");
		notification.androidParameters.id = 1;
		notification.iosParameters.badgeNumber = 1;
		return notification;
	}

	private LocalNotification GetSkillPointsRestoredNotification()
	{
		if(!IsLocalNotificationEnabled(LocalNotificationType.FullSkillPoins))
			return null;

		// Skipped unless skill points were fully used before and are still below maximum.
		if(!R.profile.SkillPoints.IsFullyUsedBefore || R.profile.SkillPoints.Value >= R.profile.SkillPoints.MaxValue)
			return null;

		var notification = new LocalNotification();
		notification.Title = LC.T("gameTitle");
		var restorationCount = R.profile.SkillPoints.MaxValue - R.profile.SkillPoints.Value - 1;
		notification.notifyAfter = TimeSpan.FromMinutes(restorationCount * R.profile.SkillPoints.RestorationPeriod.TotalMinutes) + R.profile.SkillPoints.TimeUntilNextRefill;
		notification.Body = LC.T("push_free_skills_desc");
		notification.androidParameters.id = 2;
		notification.iosParameters.badgeNumber = 2;
		return notification;
	}

	private LocalNotification GetCommonShopUpdatedNotification()
	{
		if(!IsLocalNotificationEnabled(LocalNotificationType.ShopUpdated))
			return null;

		var commonShop = R.profile.Shops.Common.iShop;

		// Only scheduled when at least one item was bought from the common shop.
		if(commonShop.BoughtItmes == null || commonShop.BoughtItmes.Count == 0)
			return null;

		var notification = new LocalNotification();
		notification.Title = LC.T("gameTitle");
		notification.notifyAfter = commonShop.TimeUntilNextRefill(R.time.TrustedTime);
		notification.Body = LC.T("push_shop_refresh_desc");
		notification.androidParameters.id = 3;
		notification.iosParameters.badgeNumber = 3;

		return notification;
	}

	private IEnumerable<LocalNotification> GetEnergyQuestAvailableNotifications()
	{
		var quests = BalanceObject<Balance.Quest>.GetAll<DailyEnergyQuest>().Where(q => IsLocalNotificationEnabled(q.notificationType)).ToList();
		var notifications = new List<LocalNotification>();

		// Without this guard the while loop below would never end, since with no quests no
		// notification could be added.
		if(quests.Count == 0)
			return notifications;

		//сортируем по времени доступности
		quests.Sort((x, y) => (int)(x.availableIntervals.values[0].begin.TotalSeconds - y.availableIntervals.values[0].begin.TotalSeconds));

		var currentDate = R.time.TrustedTime.Date;
		var timeShift = TimeSpan.Zero;

		//начиная от даты в 0:00 цикл до тех пор пока не будет создано 2 уведомления
		while(notifications.Count < 2)
		{
			foreach(var quest in quests)
			{
				var notificationTime = currentDate + quest.availableIntervals.values[0].begin + timeShift;

				//если квест уже доступен то не отправляем уведомление
				if(R.time.TrustedTime >= notificationTime)
					continue;

				var notification = new LocalNotification();
				notification.Title = LC.T("gameTitle");
				notification.notifyAfter = notificationTime - R.time.TrustedTime;
				notification.Body = LC.T("push_free_endurance_desc");
				// Ids 4 and 5 go to the first and second reminder, in the order they are found.
				notification.androidParameters.id = 4 + notifications.Count;
				notification.iosParameters.badgeNumber = 4 + notifications.Count;

				notifications.Add(notification);

				if(notifications.Count == 2)
					break;
			}

			// After each pass over all quests, the same start times are tried one day later, so
			// times already past today move to tomorrow.
			timeShift += DateTimeExtensions.kOneDay;
		}

		return notifications;
	}

	#endregion
}
