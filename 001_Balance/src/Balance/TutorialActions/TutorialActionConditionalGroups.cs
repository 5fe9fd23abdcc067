/*
 * An action made of groups, each pairing UI conditions with actions. Its player runs only the
 * first group whose conditions hold, while the container interface exposes the actions of all
 * groups.
 */
using System.Collections.Generic;
using FullInspector;

namespace Balance.TutorialActions
{
    [InspectorDropdownName("Utils/Tutorial Action Conditional Groups")]
    public class TutorialActionConditionalGroups : TutorialAction, ITutorialActionsContainer
    {
        public ConditionalGroup[] groups;

        public class ConditionalGroup
        {
            /// <summary>
            /// A null array makes the group match unconditionally, and so does an empty array.
            /// </summary>
            public Balance.TutorialUIConditions.TutorialUIConditionBase[] conditions;
            public TutorialActionBase[] actions;
        }

        #region ITutorialActionsContainer implementation

        /// <summary>
        /// Yields every group's actions regardless of conditions, skipping null action arrays and
        /// null entries.
        /// </summary>
        IEnumerable<TutorialActionBase> ITutorialActionsContainer.subActions
        {
            get
            {
                if (groups == null) yield break;
                foreach (var group in groups)
                {
                    if (group.actions == null) continue;
                    foreach (var a in group.actions)
                    {
                        if (a == null) continue;
                        yield return a;
                    }
                }
            }
        }

        #endregion
    }
}
