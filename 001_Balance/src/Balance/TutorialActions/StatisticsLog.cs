/*
 * Reports a tutorial event name to the game's progress statistics and, where AppsFlyer is
 * supported, as an "af_tutorial" rich event with the name under "eventName".
 */
using System.Collections.Generic;
using FullInspector;

namespace Balance.TutorialActions
{
    [InspectorDropdownName("Statistics Log")]
    public class StatisticsLog : TutorialAction
    {
        public string eventName;
    }

    public class StatisticsLogAction : TutorialActionSimplePlayer<StatisticsLog>
    {
        public override void PlayAction(StatisticsLog action)
        {
            Statistics.GameProgress.TutorialEvent(action.eventName);

            if (AppsFlyer.IsSupported) {
                var eventValue = new Dictionary<string, string>();
                eventValue ["eventName"] = action.eventName;
                AppsFlyer.trackRichEvent("af_tutorial", eventValue);
            }
        }
    }
}
