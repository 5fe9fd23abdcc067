/*
 * Points at one quest in the open QuestWindow. The player asks the window to move the quest to the
 * top, then builds a HighlightObject on the returned object and plays it as a sub-action. It
 * therefore waits for the same blocker tap as HighlightObjectPlayer.
 */
using System.Collections;
using FullInspector;
using UnityEngine;
using Log = LogModule<LogModuleConfigs.Tutorial>;

namespace Balance.TutorialActions
{
    [InspectorDropdownName("Highlight/[QuestWindow] Quest")]
    public class HighlightQuest : TutorialAction
    {
        public Quest quest;
        public Speech speech;
    }

    public class HighlightQuestPlayer : TutorialActionPlayer<HighlightQuest>
    {
        public override IEnumerator PlayAction(HighlightQuest action)
        {
            var questWindow = Object.FindObjectOfType<QuestWindow>();
            if (!questWindow)
            {
                Log.e("QuestWindow not found to highlight quest");
                yield break;
            }

            // A falsy result means the quest is not listed, so the step logs it and ends.
            var obj = questWindow.MoveQuestToTop(action.quest);
            if (!obj)
            {
                Log.e("Quest not found in QuestWindow: {0}", action.quest);
                yield break;
            }

            var highlightObjectAction = new HighlightObject
            {
                speech = action.speech,
                target = new DirectGameObject(obj),
                pointerOffset = new Vector2(-700f, 0f),
                pointerAngle = 90f
            };

            yield return subActionPlayer.Play(highlightObjectAction);
        }
    }
}
