/*
 * Walks the player through opening one entry of the game panel's dropdown. It shows optional
 * speech for the whole sequence and hides the map arrows. If the right panel is inactive it first
 * goes to the main menu. If the up-arrow is not active it makes the player tap the dropdown
 * button, then pauses with UI blocked. It then makes the player tap the chosen entry, hides the
 * speech and shows the map arrows again.
 */
using System.Collections;
using FullInspector;
using UnityEngine;

namespace Balance.TutorialActions
{
    [InspectorDropdownName("Highlight/Game Panel Dropdown Button")]
    public class OpenGamePanelAction : TutorialAction
    {
		/// <summary>
		/// Member names are used directly as child names under GamePanel/right/dropdown, so
		/// renaming one changes which object is looked up.
		/// </summary>
		public enum Target
		{
			Squad,
			Inventory,
			Quest,
            Mail,
            Daily
		}
		
		public Speech speech;
        public Target target;
		public bool showHighlightBack;
    }

    public class OpenGamePanelActionPlayer : TutorialActionPlayer<OpenGamePanelAction>
    {
        public override IEnumerator PlayAction(OpenGamePanelAction action)
        {
            PersonageSayControl speechObj = null;
            if (action.speech != null && action.speech.hero)
            {
                speechObj = Scene.Instantiate(B.resources.tutorials.personageSayControlPrefab.asset);
                speechObj.Init(action.speech);
            }

            yield return subActionPlayer.Play(new HideMapArrows());

            var rightPanelTransform = Scene.ActiveScene.transform.Find("GamePanel/right");
            // An active right panel, or one that cannot be found, skips the trip to the main menu.
            if (rightPanelTransform && rightPanelTransform.gameObject && !rightPanelTransform.gameObject.activeInHierarchy)
            {
                yield return subActionPlayer.Play(new GoToMainMenuAction());
            }

            var locatedUpArrow = new GameObjectByPathLocator
            {
                path = "GamePanel/right/arrow_up"
            }.Locate();

            // A missing or inactive up-arrow leads the code to open the dropdown first.
            if (!locatedUpArrow || !locatedUpArrow.activeInHierarchy)
            {
                var highlightDropdownAction = new HighlightAction
                {
                    target = new SceneUIButtonLocator
                    {
                        gameObjectLocator = new GameObjectByPathLocator
                        {
                            path = "GamePanel/right/DropdownMenu"
                        }
                    },
                    pointerAngle = -90f,
                    showHighlightBack = action.showHighlightBack
                };

                yield return subActionPlayer.Play(highlightDropdownAction);
                // The 0.4 second pause with input blocked gives the menu time to open before the
                // next highlight looks for its entry.
                yield return subActionPlayer.Play(new Pause {blockUI = true, seconds = 0.4f});
            }

            var highlightButtonAction = new HighlightAction
            {
                target = new SceneUIButtonLocator
                {
                    gameObjectLocator = new GameObjectByPathLocator
                    {
                        path = "GamePanel/right/dropdown/" + action.target
                    }
                },
                pointerAngle = 90f,
                showHighlightBack = action.showHighlightBack
            };

            yield return subActionPlayer.Play(highlightButtonAction);

            if (speechObj)
            {
                speechObj.Hide();
            }

            // Arrows come back only after the entry was tapped, because each sub-action is awaited
            // in turn.
            yield return subActionPlayer.Play(new ShowMapArrows());
        }
    }
}
