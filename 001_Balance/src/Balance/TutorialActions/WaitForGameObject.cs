/*
 * Polls the locator once per frame and finishes when it returns an object. There is no timeout, so
 * a target that never appears keeps the step waiting.
 */
using System.Collections;
using FullInspector;
using UnityEngine;

namespace Balance.TutorialActions
{
    [InspectorDropdownName("Wait/GameObject")]
    public class WaitForGameObject : TutorialAction
    {
        public GameObjectLocator gameObjectLocator;
    }

    public class WaitForGameObjectPlayer : TutorialActionPlayer<WaitForGameObject>
    {
        public override IEnumerator PlayAction(WaitForGameObject action)
        {
            while (!action.gameObjectLocator.Locate())
            {
                yield return null;
            }
        }
    }
}
