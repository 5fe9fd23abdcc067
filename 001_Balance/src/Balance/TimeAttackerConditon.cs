/*
 * Quest navigation targets: each subclass's OnGoTo hands off to the GameGoTo singleton. The first
 * goes to a fixed target, the second to a campaign level, optionally even when that level is
 * unavailable, and the third opens the crystals store and then the buy window for one in-app item.
 */
using FullInspector;

namespace Balance {
    public class QuestGameGoTo: QuestGoTo {

        public GameGoTo.Target target;

        public override void OnGoTo() {
            SingletonComponent<GameGoTo>.Instance.GoToTarget(target);
        }
    }

    public class QuestGameGoToLevel: QuestGoTo {

        public CampaignLevel level;
		public bool goEvenIfNotAvailable;

        public override void OnGoTo() {
			SingletonComponent<GameGoTo>.Instance.GoToLevel(level, goEvenIfNotAvailable);
        }
    }

    public class QuestGameGoToInApp : QuestGoTo
    {

        public HardStoreItem item;

        public override void OnGoTo()
        {

            var win = SingletonComponent<GameGoTo>.Instance.AddCrystals();

            win.OpenBuyItemWindow(item);
        }
    }

}
