/*
 * Base classes for tutorial actions that differ in whether an action may be replayed. Every action
 * gets a fresh GUID id when it is created. Subclasses fix Repeatable to true or false, or, for
 * TutorialAction, let a serialized nonRepeatable flag decide.
 */
using UnityEngine;
using FullInspector;

namespace Balance.TutorialActions
{
    public abstract class TutorialActionBase
    {
        /// <summary>
        /// A new GUID is generated each time an instance is constructed. Because the field is
        /// serialized, the saved id is kept with the action.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        private string actionId = System.Guid.NewGuid().ToString();

        /// <summary>
        /// Read-only in the inspector, and hidden whenever Repeatable is true, so only
        /// non-repeatable actions show their id.
        /// </summary>
        [InspectorOrder(1.0)]
        [InspectorHideIf(memberName: nameof(Repeatable))]
        [ShowInInspector]
        public string ActionId { get { return actionId; } }

        public abstract bool Repeatable { get; }
    }

    public abstract class RepeatableTutorialAction : TutorialActionBase
    {
        public override bool Repeatable { get { return true; } }
    }

    public abstract class TutorialAction : TutorialActionBase
    {
        [InspectorOrder(0)]
        [SerializeField]
        private bool nonRepeatable = false;

        public override bool Repeatable { get { return !nonRepeatable; } }
    }

    public abstract class NonRepeatableTutorialAction : TutorialActionBase
    {
        public override bool Repeatable { get { return false; } }
    }

    public abstract class TransactionTutorialAction : NonRepeatableTutorialAction
    {

    }
}
