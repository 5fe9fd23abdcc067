/*
 * Makes the player fill the squad in SquadSelectWindow one card at a time. It collects the card
 * icons under the scroll view whose toggle object is not active. Before each one it counts the
 * CardIconButton entries in the squad panel, stops once that count equals maxHeroesInSquad, and
 * otherwise plays a HighlightAction on the icon and waits for its tap.
 */
using System.Collections;
using FullInspector;
using UnityEngine;
using Log = LogModule<LogModuleConfigs.Tutorial>;

namespace Balance.TutorialActions
{
    [InspectorDropdownName("Highlight/[SquadSelectWindow] Select all available cards")]
    public class SelectAllAvailableCards : TutorialAction
    {
		public Speech speech;
    }

    public class SelectAllAvailableCardsPlayer : TutorialActionPlayer<SelectAllAvailableCards>
    {
        public override IEnumerator PlayAction(SelectAllAvailableCards action)
        {
            var squadSelectWindow = Object.FindObjectOfType<SquadSelectWindow>();
            if (!squadSelectWindow)
            {
                Log.e("SquadSelectWindow not found");
                yield break;
            }

            // The candidate list is fixed here. Icons that change state during the loop are still
            // visited in this order.
            var availableCardIconsToSelect = ((Component) squadSelectWindow.transform.Find("back_top/ScrollView/Image")).GetComponentsInChildren<CardIconToggle>().FindAll(
                cit => !cit.toggle.gameObject.activeInHierarchy);
            var selectedPanel = squadSelectWindow.transform.Find("back_top/back_bottom/Panel_squad");
			
            foreach (var cardIconToSelect in availableCardIconsToSelect)
            {
                // The panel is counted again before each card because every tap can add to it. For
                // example, with a maximum of 5 and 3 filled, at most two cards are highlighted.
                if (selectedPanel.transform.GetComponentsInChildren<CardIconButton>().Length == B.cardSettings.maxHeroesInSquad)
                {
                    break;
                }
				
				var highlightAction = new HighlightAction
				{
					speech = action.speech,
					target = new SceneUIButtonLocator
	                {
	                    gameObjectLocator = new DirectGameObject(cardIconToSelect.gameObject)
	                }
				};
				
				yield return subActionPlayer.Play(highlightAction);
            }
        }
    }
}
