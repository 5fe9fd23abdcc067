/*
 * Checks that a serialized QuestConditionContainer has a balance object whenever the
 * QuestConditionFactory maps its condition type to a balance object type, and reports an error
 * through ThrowException otherwise.
 */
using System;
using FullInspector;
using NetworkProtocol.Quests;
using FullSerializer;

namespace Balance
{
    #region QuestCondition

    public class QuestConditionContainerValidator : BalanceValidatorProcessor<QuestConditionContainer>
    {
        protected override void OnValidate(QuestConditionContainer instance)
        {
            if (instance == null)
                return;

            Type balanceObjectType = Singleton<QuestConditionFactory>.Instance.GetConditionBalanceObjectType(instance.conditionType);

            // A null type from the factory means this condition needs no balance object, so an
            // empty reference is accepted.
            if (balanceObjectType != null && !instance.balanceObject)
            {
                ThrowException("QuestCondition does not have valid balanceObject set");
            }
        }
    }

    [fsObject(Processor = typeof(QuestConditionContainerValidator))]
    [Serializable]
    public class QuestConditionContainer
    {
        public string conditionType;
        public BalanceObject balanceObject;
        public int requiredAmount;
    }
    
    #endregion
}
