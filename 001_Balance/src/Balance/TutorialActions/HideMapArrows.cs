/*
 * Hides the tutorial map arrows. The player finds the map by its scene path and deactivates its
 * "Arrow" child, then deactivates the spawned "ArrowFind(Clone)" object. It keeps that object in a
 * static field so ShowMapArrowsPlayer can turn it back on.
 */
using System.Collections;
using FullInspector;
using UnityEngine;

namespace Balance.TutorialActions
{
    [InspectorDropdownName("Map/Hide arrows")]
    public class HideMapArrows : TutorialAction
    {
    }

    public class HideMapArrowsPlayer : TutorialActionPlayer<HideMapArrows>
    {
        /// <summary>
        /// Shared with ShowMapArrowsPlayer. GameObject.Find only returns active objects, so once
        /// this object is hidden the stored reference is the only way to reactivate it.
        /// </summary>
        public static GameObject hiddenArrowFind;

        public override IEnumerator PlayAction(HideMapArrows action)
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
                    arrowTf.gameObject.SetActive(false);
                }

                // The map's own Arrow child and this object are hidden separately. This one is
                // only looked up when the map was found.
                hiddenArrowFind = GameObject.Find("ArrowFind(Clone)");
                if (hiddenArrowFind)
                {
                    hiddenArrowFind.gameObject.SetActive(false);
                }
            }

            yield break;
        }
    }
}
