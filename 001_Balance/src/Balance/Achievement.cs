/*
 * Balance data for an achievement: a hidden flag, trigger conditions, a completion condition and
 * item stacks given as rewards.
 */
using UnityEngine;
using System.Linq;
using Balance;

namespace Balance
{
    public class Achievement : BalanceObject<Achievement>
    {
        public bool hidden = false;
        
        [StaticQuestConditionsOnly]
        public QuestConditionContainer[] triggerConditions;
        public QuestConditionContainer condition;
        public ItemStack[] rewards;
    }
}
