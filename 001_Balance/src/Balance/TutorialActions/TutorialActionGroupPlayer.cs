/*
 * Plays each action of a TutorialActionGroup in array order, yielding each sub-action player
 * result before moving to the next. A null array plays nothing.
 */
using System.Collections;
using System.Collections.Generic;

namespace Balance.TutorialActions
{
    public class TutorialActionGroupPlayer : TutorialActionPlayer<TutorialActionGroup>
    {
        public override IEnumerator PlayAction(TutorialActionGroup action)
        {
            if (action.actions != null)
            {
                foreach (var act in action.actions)
                {
                    yield return subActionPlayer.Play(act);
                }
            }
        }
    }
}
