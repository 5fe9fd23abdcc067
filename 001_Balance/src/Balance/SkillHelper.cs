/*
 * Holds a singleton table of description entries for skill events, looked up by event type string
 * through the indexer.
 */
namespace Balance
{
    using System;
    using UnityEngine;

    public class SkillHelper : SingletonBalanceObject<SkillHelper>
    {
        [Serializable]
        public class EventDescription
        {
            [HideInInspector]
            public string eventType;
            public string valueName;
            public string description;

            /// <summary>
            /// The temorary and additionalValues flags are hidden themselves and only toggle
            /// whether the time and extra-values text fields appear.
            /// </summary>
            [FullInspector.InspectorShowIf("temorary")]
            public string timeDescription;
            [HideInInspector]
            public bool temorary;

            [FullInspector.InspectorShowIf("additionalValues")]
            public string additionalValuesDescription;
            [HideInInspector]
            public bool additionalValues;
        }

        public EventDescription[] events;

        public EventDescription this[string id]
        {
            get
            {
                // Matches on eventType with ordinal string equality.
                return ArrayExtensions.Find(events, (x) => x.eventType == id);
            }
        }
    }
}
