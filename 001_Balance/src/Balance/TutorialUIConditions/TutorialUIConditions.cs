/*
 * Defines tutorial start conditions, each giving one IsMet answer from the live UI state. The
 * checks cover the current control modal, the active scene, whether located buttons are
 * interactable or located objects are active, and whether the hero window shows an equipped item
 * that can be enchanted. ORUICondition combines other conditions into an OR of AND groups. Each
 * read of IsMet computes its result again and stores none, except that the enchant check keeps a
 * static list of item controls between calls.
 */
using System.Collections.Generic;
using Balance.TutorialActions;
using FullInspector;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;
using UnityEngine;
using UnityEngine.UI;

namespace Balance.TutorialUIConditions
{
    /// <summary>
    /// Base for tutorial conditions. Callers only read IsMet, and subclasses compute it each time
    /// from global UI state.
    /// </summary>
    public abstract class TutorialUIConditionBase
    {
        public abstract bool IsMet { get; }
    }

    public class ControlModalUICondition : TutorialUIConditionBase
    {
        public string controlModalName;

        public override bool IsMet
        {
            get
            {
                var controlModal = ControlModal.CurrentModalControl;
                // The gameObject check makes a modal reference whose object is gone count as no
                // modal, so the result is false rather than a name match.
                if (controlModal == null || controlModal.gameObject == null)
                {
                    return false;
                }

                // The modal's object name must equal the configured name exactly and
                // case-sensitively.
                return controlModal.name == controlModalName;
            }
        }
    }

    public class ItemToEnchantAvailableUICondition : TutorialUIConditionBase
    {
        /// <summary>
        /// Result bundle for callers that need the hero's card, the enchantable equipment and the
        /// item's button together.
        /// </summary>
        public class ItemOnCardToEnchant
        {
            public CardInstance cardInstance;
            public EquipmentInstance equipmentInstance;
            public Button equipmentButton;
        }

        /// <summary>
        /// Returns the first equipped, enchantable item on the open HeroWindow. It returns null
        /// when no modal is open, when the modal is another type, or when no item qualifies.
        /// </summary>
        public static ItemOnCardToEnchant GetItemOnCardToEnchant()
        {
            var controlModal = ControlModal.CurrentModalControl;
            if (controlModal == null)
            {
                return null;
            }

            // The exact type comparison means a subclass of HeroWindow does not pass.
            if (controlModal.GetType() != typeof (HeroWindow))
            {
                return null;
            }

            if (equipmentItemControls == null)
            {
                equipmentItemControls = new List<EquipmentItemControl>();
            }

            // Controls whose objects were destroyed are removed first. The list is refilled from
            // the modal's children only once it is empty, so controls that survive from an earlier
            // scan are reused.
            equipmentItemControls.RemoveAll(x => x == null || x.gameObject == null);
            if (equipmentItemControls.Count == 0)
            {
                equipmentItemControls.AddRange(controlModal.GetComponentsInChildren<EquipmentItemControl>());
            }

            // The loop skips items not in the Equiped state and items with no equipment or
            // CanBeEnchanted false. It returns on the first item that passes, in list order.
            foreach (var itemControl in equipmentItemControls)
            {
                if (itemControl.itemState != ItemState.Equiped)
                {
                    continue;
                }

                var equipmentInstance = itemControl.equipmentInstance;
                if (equipmentInstance == null || !equipmentInstance.CanBeEnchanted)
                {
                    continue;
                }

                // equipmentButton comes from the Button on the item control's own object and is
                // null if that object has none.
                return new ItemOnCardToEnchant()
                {
                    cardInstance = ((HeroWindow) controlModal).card,
                    equipmentInstance = equipmentInstance,
                    equipmentButton = itemControl.GetComponent<Button>()
                };
            }

            return null;
        }

        public override bool IsMet
        {
            get { return GetItemOnCardToEnchant() != null; }
        }

        /// <summary>
        /// This static cache is shared by every instance of the condition and by direct callers of
        /// GetItemOnCardToEnchant.
        /// </summary>
        private static List<EquipmentItemControl> equipmentItemControls;
    }

    public class NoActiveControlModalUICondition : TutorialUIConditionBase
    {
        public override bool IsMet
        {
            get
            {
                var controlModal = ControlModal.CurrentModalControl;
                // A modal reference whose object is gone counts as no modal here too, so the
                // condition is met.
                return controlModal == null || controlModal.gameObject == null;
            }
        }
    }

    public class NotSceneUICondition : TutorialUIConditionBase
    {
        public string sceneName;

        public override bool IsMet
        {
            get
            {
                var currentSceneName = Scene.ActiveSceneName;
                // An empty active scene name counts as not met, so the condition waits until some
                // scene is active. For example, active "Map" with sceneName "Battle" gives true.
                return currentSceneName != string.Empty && currentSceneName != sceneName;
            }
        }
    }

    public class ORUICondition : TutorialUIConditionBase
    {
        /// <summary>
        /// The outer array is OR'd and each inner array is AND'd.
        /// </summary>
        public TutorialUIConditionBase[][] ORConditions;

        public override bool IsMet
        {
            get
            {
                // A null outer array means no constraint. An empty outer array instead gives
                // false, because there is no group that can pass.
                if (ORConditions == null)
                {
                    return true;    
                }

                // Example: with [[A, B], [C]], A met, B not met and C met, the first group stops
                // at B and the second passes, so the result is true. An empty inner group passes
                // at once.
                foreach (var ANDConditions in ORConditions)
                {
                    var ANDResult = true;

                    foreach (var ANDCondition in ANDConditions)
                    {
                        if (!ANDCondition.IsMet)
                        {
                            ANDResult = false;
                            break;
                        }
                    }

                    if (ANDResult)
                    {
                        return true;
                    }
                }

                return false;
            }
        }
    }

    public class SceneUICondition : TutorialUIConditionBase
    {
        public string sceneName;

        public override bool IsMet
        {
            // Exact, case-sensitive equality with the active scene name.
            get { return Scene.ActiveSceneName == sceneName; }
        }
    }

    public class UIButtonInteractibleCondition : TutorialUIConditionBase
    {
        public UIButtonLocator buttonLocator;

        public override bool IsMet
        {
            get
            {
                // A button the locator cannot find counts as not met. Otherwise the button's
                // current interactable flag decides.
                var locatedButton = buttonLocator.Locate();
                if (locatedButton == null)
                {
                    return false;
                }

                return locatedButton.button.interactable;
            }
        }
    }

    public class UIObjectActiveCondition : TutorialUIConditionBase
    {
        public GameObjectLocator objectLocator;

        public override bool IsMet
        {
            get
            {
                // activeInHierarchy is false when any parent is inactive, even if the object
                // itself is enabled.
                var uiObject = objectLocator.Locate(true);
                if (uiObject == null)
                {
                    return false;
                }

                return uiObject.activeInHierarchy;
            }
        }
    }

    public class NoUIObjectActiveCondition : TutorialUIConditionBase
    {
        public GameObjectLocator objectLocator;

        public override bool IsMet
        {
            get
            {
                // An object the locator cannot find counts as inactive, so the condition is met.
                var uiObject = objectLocator.Locate(true);
                if (uiObject == null)
                {
                    return true;
                }

                return !uiObject.activeInHierarchy;
            }
        }
    }
}
