using System;
using System.Collections;

namespace Balance.TutorialActions
{
    public partial class WaitForWindowStartedPlayer
    {
        /// <summary>
        /// Waits until a window whose short class name is windowTypeName is open and started.
        /// Input stays disabled meanwhile unless doNotBlockInput is set.
        /// </summary>
        public override IEnumerator PlayAction(WaitForWindowStarted action)
        {
            if (!action.doNotBlockInput)
            {
                UIDisableInput.Instance.DisableInput();
            }

            ControlModal window = null;
            while (window == null || !window.IsStarted)
            {
                yield return null;
                window = Array.Find(ControlModal.Stack, x => x.GetType().Name == action.windowTypeName);
            }

            if (!action.doNotBlockInput)
            {
                UIDisableInput.Instance.EnableInput();
            }
        }
    }
}
