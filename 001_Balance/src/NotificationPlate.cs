/*
 * Displays one notification setting as a localized title with an on/off toggle, and sends toggle
 * changes to the progress service. The notification is held through the INotification interface
 * and inspected by casting it to the local or server type. Whichever cast succeeds chooses the
 * title key and the service call. SetNotification must run first, because ChangeState and both
 * title setters read the stored notification.
 */
using Balance;
using NetworkProtocol;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;


public class NotificationPlate : MonoBehaviour
{
    [SerializeField]
    protected Text notificationTitle;

    [SerializeField]
    private Toggle toogle;

    INotification notification;

    private NetworkProtocol.LocalNotification localNotification
    {
        get
        {
            return notification as NetworkProtocol.LocalNotification;
        }
    }

    private ServerNotification serverNotification
    {
        get
        {
            return notification as ServerNotification;
        }
    }

    public void SetNotification(INotification notification)
    {
        this.notification = notification;

        SetLocalNotification();
        SetServerNotification();

        // The toggle state is set before the listener is attached, so setting its initial value
        // does not call ChangeState or send a request.
        toogle.isOn = notification.Enabled;
        toogle.onValueChanged.AddListener(ChangeState);
    }

    private void SetLocalNotification()
    {
        if(localNotification != null)
        {
            switch (localNotification.Type)
            {
                case LocalNotificationType.FreeStamina1:
                case LocalNotificationType.FreeStamina2:
                case LocalNotificationType.FreeStamina3:
                case LocalNotificationType.FreeStamina4:                    
                    {
                        // Getting all DailyQuests and sorting by time.
                        var quests = new List<DailyQuest>(BalanceObject<Quest>.GetAll<DailyQuest>());
                        // Sorts ascending by the start of each quest's first available interval,
                        // comparing the difference in whole seconds.
                        quests.Sort((x, y) => (int)((x.availableIntervals.values[0].begin).TotalSeconds - y.availableIntervals.values[0].begin.TotalSeconds));

                        // The free-stamina type's integer value is used as a position in the
                        // sorted quest list, and the title shows that quest's start time; for
                        // example, a start of 9 h 5 min formats as "9:05". When there are fewer
                        // quests than that position, the generic per-type key is used instead.
                        int index = (int)localNotification.Type;
                        if(index < quests.Count)
                            notificationTitle.text = LC.T("push_FreeStamina", string.Format("{0}:{1:00}", quests[index].availableIntervals.values[0].begin.Hours, quests[index].availableIntervals.values[0].begin.Minutes));
                        else
                            notificationTitle.text = LC.T("push_" + localNotification.Type.ToString());
                    }
                    break;
                default:
                    notificationTitle.text = LC.T("push_" + localNotification.Type.ToString());
                    break;
            }
        }
    }

    private void SetServerNotification()
    {
        if(serverNotification != null)
        {
            notificationTitle.text = LC.T("push_" + serverNotification.Type.ToString());
        }
    }


    public void ChangeState(bool enabled)
    {
        // Does nothing when the value already matches, so setting the same state again sends no
        // request.
        if(notification.Enabled != enabled)
        {
            notification.Enabled = enabled;
            if(localNotification != null)
            {
                R.services.progressService.SetLocalNotification(localNotification.Type, enabled);
            }
            else if(serverNotification != null)
            {
                R.services.progressService.SetServerNotification(serverNotification.Type, enabled);
            }
        }
    }
}
