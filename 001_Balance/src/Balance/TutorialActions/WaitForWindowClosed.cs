/*
 * Waits for a modal window of a named type to appear and then to close. Each frame the player
 * scans ControlModal.Stack for the first modal whose runtime type name matches, with no namespace.
 * It can block that modal's input, then waits until its GameObject is gone. WaitForWindowStarted
 * is only declared here as data.
 */
using System.Collections;
using FullInspector;

namespace Balance.TutorialActions
{
    [InspectorDropdownName("Wait/Window Closed")]
    public class WaitForWindowClosed : TutorialAction
    {
        public bool blockInput = false;
        public string windowTypeName;
    }

    public class WaitForWindowClosedPlayer : TutorialActionPlayer<WaitForWindowClosed>
    {
        public override IEnumerator PlayAction(WaitForWindowClosed action)
        {
            while (true)
            {
                foreach (var controlModal in ControlModal.Stack)
                {
                    // Only the simple class name is compared, so types with the same name in
                    // different namespaces both match.
                    if (controlModal.GetType().Name == action.windowTypeName)
                    {
                        if (action.blockInput)
                        {
                            controlModal.Block();
                        }
                        // The do-while always waits at least one frame, then stops once the modal
                        // reference or its GameObject tests false.
                        do
                        {
                            yield return null;
                        } while (controlModal != null && controlModal.gameObject);

                        yield break;
                    }
                }
                // No matching window yet, so the scan repeats next frame and never times out.
                yield return null;
            }
        }
    }

    [InspectorDropdownName("Wait/Window Started")]
    public class WaitForWindowStarted : TutorialAction
    {
        public bool doNotBlockInput;
        public string windowTypeName;
    }
}
