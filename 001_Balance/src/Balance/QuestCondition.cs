/*
 * Wraps a ConditionInstance so a quest condition exposes its met flag, amounts and referenced
 * balance object as read-through properties. Init must run before any of these are read, because
 * each one reads the stored instance. Battle conditions add a battle type, and a campaign mode
 * that the inspector shows only for campaign battles.
 */
using NetworkProtocol.Quests;
using System;

namespace Balance
{
    public abstract class QuestBattleCondition : QuestCondition
    {
        public NetworkProtocol.Battle.BattleType battleType;

        [FullInspector.InspectorShowIf("battleType",
             NetworkProtocol.Battle.BattleType.kCampaign
        )]
        public CampaignModeEx campaignMode;
    }
    
    public abstract class QuestCondition : IQuestCondition
    {
        protected ConditionInstance instance;

        //This is the type of the balance object that the quest condition is looking for
        public virtual System.Type BalanceObjectType
        {
            get { return null; }
        }

        public bool IsMet
        {
            get { return instance.IsMet; }
        }

        public int CurrentAmount
        {
            get { return instance.CurrentAmount; }
            set { instance.CurrentAmount = value; }
        }

        public int RequiredAmount
        {
            get { return instance.RequiredAmount; }
        }

        public BalanceObject BalanceObject
        {
            get { return instance.BalanceObjectRef.obj; }
        }

        public virtual void Init(ConditionInstance instance)
        {
            this.instance = instance;
        }
    }
}
