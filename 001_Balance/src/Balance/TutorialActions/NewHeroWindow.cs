/*
 * Shows the new-hero window for a given card. By default the player waits until the window's close
 * callback fires.
 */
using System.Collections;
using FullInspector;

namespace Balance.TutorialActions
{
    [InspectorDropdownName("Create Window/Got New Hero")]
    public class NewHeroWindow : TutorialAction
    {
        public Card newHero;
        public bool doNotWaitForClose;
    }

    public class NewHeroWindowPlayer : TutorialActionPlayer<NewHeroWindow>
    {
        public override IEnumerator PlayAction(NewHeroWindow action)
        {
            var window = Scene.Instantiate(B.resources.tutorials.newPersAnimationPrefab.asset);
            var closed = false;
            // The callback sets closed only while the player itself still tests true, so a
            // destroyed player ignores it.
            window.Init(action.newHero, false,
                () => {
                    if (this)
                    {
                        closed = true;
                    }
                });

            // Ends at once and leaves the window open, without waiting for it to close.
            if (action.doNotWaitForClose)
            {
                yield break;
            }

            while (!closed)
            {
                yield return null;
            }
        }
    }
}
