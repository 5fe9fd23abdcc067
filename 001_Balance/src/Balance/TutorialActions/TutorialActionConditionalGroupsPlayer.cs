/*
 * Plays a conditional-groups action. It picks the first group, in array order, whose conditions
 * all report IsMet, and then plays that group's actions one after another through the sub-action
 * player.
 */
using System.Collections;
using System.Collections.Generic;
using Balance.TutorialUIConditions;
using System.Linq;

namespace Balance.TutorialActions
{
    public class TutorialActionConditionalGroupsPlayer : TutorialActionPlayer<TutorialActionConditionalGroups>
    {
        public override IEnumerator PlayAction(TutorialActionConditionalGroups action)
        {
            if (action.groups == null) yield break;
            TutorialActionBase[] actions = null;
            foreach(var group in action.groups) {
                // A null condition list matches at once and ends the search. For example, with
                // groups [A with one unmet condition, B with null conditions], B is chosen.
                if (group.conditions == null) {
                    actions = group.actions;
                    break;
                }
                var isMet = true;
                foreach (var condition in group.conditions)
                {
                    if (!condition.IsMet)
                    {
                        isMet = false;
                        break;
                    }
                }
                if (isMet)
                {
                    actions = group.actions;
                    break;
                }
            }
            // If no group matched, or the chosen group's actions are null, nothing is played.
            if (actions == null) yield break;
            foreach (var act in actions)
            {
                yield return subActionPlayer.Play(act);
            }
        }
    }
}
