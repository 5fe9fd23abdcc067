using System.Collections;

namespace Balance.TutorialActions
{
    public partial class InProgressBattlePlayer
    {
        /// <summary>
        /// Joins the battle being played: waits for its field, adds one handler per sub-action to
        /// its simulator, then waits until the battle has finished and the started sub-actions
        /// have played.
        /// </summary>
        public override IEnumerator PlayAction(InProgressBattle action)
        {
            while (R.battleController.IsBattleInProgress && R.battleController.TutorialBattleField == null)
            {
                yield return null;
            }

            var battleField = R.battleController.TutorialBattleField;
            if (battleField == null)
            {
                Log.w("No battle in progress to join");
                yield break;
            }

            var battleHandlers = BattleHandlers.Create(subActionPlayer, action.subActions);
            foreach (var handler in battleHandlers.handlers)
            {
                if (handler == null)
                {
                    continue;
                }
                handler.SetSimContext(battleField.battleSimContext);
                battleField.battleSimulator.SimEventHandlers.Add(handler);
            }

            while (R.battleController.IsBattleInProgress)
            {
                yield return null;
            }

            for (int i = 0; i < battleHandlers.subActionRoutines.Count; i++)
            {
                yield return battleHandlers.subActionRoutines[i];
            }
        }
    }
}
