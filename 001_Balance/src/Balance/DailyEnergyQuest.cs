/*
 * A daily quest that also carries a local notification type.
 */
using FullInspector;
using UnityEngine;
using System.Linq;
using NetworkProtocol;

namespace Balance
{
    public class DailyEnergyQuest : DailyQuest
    {
        public LocalNotificationType notificationType;
    }
}
