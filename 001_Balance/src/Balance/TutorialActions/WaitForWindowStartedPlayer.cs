using UnityEngine;

namespace Balance.TutorialActions
{
    public partial class WaitForWindowStartedPlayer : TutorialActionPlayer<WaitForWindowStarted>
    {
    }
}
