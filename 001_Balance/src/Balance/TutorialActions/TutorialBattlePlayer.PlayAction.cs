using System.Collections;

namespace Balance.TutorialActions
{
    public partial class TutorialBattlePlayer
    {
        /// <summary>
        /// Starts the tutorial battle with one handler per sub-action, waits until the battle has
        /// finished, then until every sub-action its conditions started has played.
        /// </summary>
        public override IEnumerator PlayAction(TutorialBattle action)
        {
            var battleHandlers = BattleHandlers.Create(subActionPlayer, action.subActions);
            tutorialBattleContext.battleDetails = action.battleDetails.battleDetails;
            tutorialBattleContext.handlers = battleHandlers.handlers;

            R.battleController.StartTutorialBattle(tutorialBattleContext);

            // The battle scene loads behind the loading screen before the battle is in progress.
            while (LoadingManager.Instance.IsLoading || R.battleController.IsBattleInProgress)
            {
                yield return null;
            }

            // Indexed, since a condition met at the battle's end may still add a routine.
            for (int i = 0; i < battleHandlers.subActionRoutines.Count; i++)
            {
                yield return battleHandlers.subActionRoutines[i];
            }
        }
    }
}
