/*
 * Player state for tutorial battles, including a start context that pairs battle details with
 * event handlers.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace Balance.TutorialActions
{
    public class TutorialBattleStartContext
    {
        public BattleDetailsTutorial battleDetails;
        public List<BattleEventHandler> handlers;
    }

    public partial class TutorialBattlePlayer : TutorialActionPlayer<TutorialBattle>
    {
        private TutorialBattleStartContext tutorialBattleContext;

        private void Awake()
        {
            // Created once per component in Awake, with both fields null.
            tutorialBattleContext = new TutorialBattleStartContext();
        }
    }
}
