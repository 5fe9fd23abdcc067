/*
 * Undoes HideMapArrows. The player finds the map by path, reactivates its "Arrow" child, and
 * reactivates the object HideMapArrowsPlayer stored in its static field.
 */
using System.Collections;
using FullInspector;

namespace Balance.TutorialActions
{
    [InspectorDropdownName("Map/Show arrows")]
    public class ShowMapArrows : TutorialAction
    {
    }

    public class ShowMapArrowsPlayer : TutorialActionPlayer<ShowMapArrows>
    {
        public override IEnumerator PlayAction(ShowMapArrows action)
        {
            var mapLocator = new GameObjectByPathLocator
            {
                path = "Scene-map/Canvas/Map"
            };

            var map = mapLocator.Locate();
            if (map)
            {
                var arrowTf = map.transform.Find("Arrow");
                if (arrowTf)
                {
                    arrowTf.gameObject.SetActive(true);
                }

                // The stored object is only reactivated when the map was found. The static
                // reference is not cleared afterwards.
                if (HideMapArrowsPlayer.hiddenArrowFind)
                {
                    HideMapArrowsPlayer.hiddenArrowFind.SetActive(true);
                }
            }

            yield break;
        }
    }
}
