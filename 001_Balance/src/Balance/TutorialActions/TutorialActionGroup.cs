/*
 * An action that bundles a fixed list of actions. The list is exposed unchanged, nulls included,
 * as the container's nested actions.
 */
using System.Collections.Generic;
using FullInspector;

namespace Balance.TutorialActions
{
    [InspectorDropdownName("Utils/Tutorial Action Group")]
    public class TutorialActionGroup : TutorialAction, ITutorialActionsContainer
    {
        public TutorialActionBase[] actions;

        #region ITutorialActionsContainer implementation

        IEnumerable<TutorialActionBase> ITutorialActionsContainer.subActions
        {
            get { return actions; }
        }

        #endregion
    }
}
