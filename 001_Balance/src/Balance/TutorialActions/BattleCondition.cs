/*
 * Plain data classes for the battle events a tutorial waits for. Each subclass holds the
 * parameters of one kind of trigger, and BattleHandlers picks the matching activator by checking
 * the runtime type.
 */
using UnityEngine;

namespace Balance.TutorialActions
{
    public abstract class IBattleCondition
    {
        /// <summary>
        /// When true, the callback built in BattleHandlers.Create pauses the tutorial battle
        /// field's simulator, if one exists, before the sub-action's actions start.
        /// </summary>
        public bool ShouldPauseSimulator { get; set; }
    }

    public class BattleConditionBattleStart : IBattleCondition
    {

    }

    public class BattleConditionSkillButtonEnabled : IBattleCondition
    {
        public CardId cardId;
        public int activationDelay;
    }

    public class BattleConditionUnlockNextSegment : IBattleCondition
    {
    }

    public class BattleConditionBattleEnd : IBattleCondition
    {

    }

    public class BattleConditionHeroAttack : IBattleCondition
    {
        public CardId attackerCardId;
        public CardId targetCardId;
        public int attackDelay;
    }

    public class BattleConditionHeroDeath : IBattleCondition
    {
        public CardId cardId;
    }

    public class BattleConditionHeroHpLess : IBattleCondition
    {
        public CardId cardId;
        public double lessThan;
    }
}
