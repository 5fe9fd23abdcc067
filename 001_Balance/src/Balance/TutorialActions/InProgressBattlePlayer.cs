/*
 * Player for InProgressBattle actions, with an empty Unity Awake callback.
 */
using UnityEngine;

namespace Balance.TutorialActions
{
    public partial class InProgressBattlePlayer : TutorialActionPlayer<InProgressBattle>
    {
        private void Awake()
        {
        }
    }
}
