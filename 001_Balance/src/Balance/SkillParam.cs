/*
 * Turns one configured effect of a skill into a ready battle event. GenerateEvent instantiates the
 * event from its stored type name, sets performer and target, and decides the physical and magic
 * flags. It then evaluates the value formula with both cards' current stats. Depending on which
 * interfaces the event implements, it also adds a duration in ticks, extra per-level values, and
 * the behaviour together with its skill.
 */
namespace Balance
{
    using FullSerializer;
    using NetworkProtocol.Cards;
    using System;
    using UnityEngine;

    [Serializable]
    public class SkillParam
    {
        public EventContrainer battleEvent;

        public ValueByCardStats value;

        public ValueByLevelFormula time;

        public AdditionalValues values;

        public ISkillEventBehavour behaviour;

        /// <summary>
        /// The time formula is evaluated in seconds at this level against the max skill level, then
        /// converted to ticks; Skill.GetDisappearTicks takes the maximum of these.
        /// </summary>
        public int GetDisappearTicks(int level)
        {
            return TickHelpers.SecondsToTicks(time.Get(level, B.cardSettings.maxSkillLevel));
        }

        public BattleEvent GenerateEvent(BattleSimContext battleSimContext, CardId performerCardId, CardId targetCardId, SkillInstance skill)
        {
            var level = skill.Level;
            var battleEvent = this.battleEvent.GenerateEvent();

            // The generated event must implement IStatChangeEvent, because its fields are written
            // without a null check.
            var statChangeEvent = battleEvent as IStatChangeEvent;
            statChangeEvent.performerCardId = performerCardId;
            statChangeEvent.targetCardId = targetCardId;

            // Precedence: ignoreValue clears both flags, the concrete physical and magic damage
            // types force their flag, and any other event is classified from the names used in its
            // value formula.
            if (statChangeEvent.ignoreValue)
            {
                statChangeEvent.phys = false;
                statChangeEvent.magic = false;
            }
            else if (battleEvent is PhysicalDamageEvent || battleEvent is PhysicalDamageStatDependedEvent)
            {
                statChangeEvent.phys = true;
                statChangeEvent.magic = false;
            }
            else if (battleEvent is MagicDamageEvent || battleEvent is MagicDamageStatDependedEvent)
            {
                statChangeEvent.phys = false;
                statChangeEvent.magic = true;
            }
            else
            {
                // A formula that reads pPhysDamage marks the event physical, and one that reads
                // pMagicDamage marks it magic; both may be set before the checks below.
                if (value.ExpressionParameters.Contains("pPhysDamage"))
                {
                    statChangeEvent.phys = true;
                }

                if (value.ExpressionParameters.Contains("pMagicDamage"))
                {
                    statChangeEvent.magic = true;
                }

                // If neither flag is found, the event falls back to physical; if both are found,
                // magic wins. Each case is logged.
                if (!statChangeEvent.phys && !statChangeEvent.magic)
                {
                    Log.i("Event phys/magic type unknown: {0}", battleEvent.GetType());
                    statChangeEvent.phys = true;
                    statChangeEvent.magic = false;
                }

                if (statChangeEvent.phys && statChangeEvent.magic)
                {
                    Log.i("Event has phys and magic type: {0}", battleEvent.GetType());
                    statChangeEvent.phys = false;
                    statChangeEvent.magic = true;
                }
            }

            var performerCard = battleSimContext.GetBattleCard(performerCardId);
            var targetCard = battleSimContext.GetBattleCard(targetCardId);
            // Ignored values become 0. Otherwise the formula gets level, max level and ten stats
            // for the performer, then the same ten for the target: hp, maxHp, collected mana (0
            // without a manual skill), physical armor, magic resist, physical damage, magic
            // damage, agility, strength and intelligence. Both ids must resolve to cards.
            statChangeEvent.value = statChangeEvent.ignoreValue ? 0 : this.value.Get(level, B.cardSettings.maxSkillLevel,
                        performerCard.stats.hp, performerCard.stats.maxHp, performerCard.manualSkill == null ? 0 : performerCard.manualSkill.collectedMana,
                        performerCard.stats.physArmor, performerCard.stats.magicResist, performerCard.stats.physDamage, performerCard.stats.magicDamage,
                        performerCard.stats.primary.agility, performerCard.stats.primary.strength, performerCard.stats.primary.intelligence,
                        targetCard.stats.hp, targetCard.stats.maxHp, targetCard.manualSkill == null ? 0 : targetCard.manualSkill.collectedMana,
                        targetCard.stats.physArmor, targetCard.stats.magicResist, targetCard.stats.physDamage, targetCard.stats.magicDamage,
                        targetCard.stats.primary.agility, targetCard.stats.primary.strength, targetCard.stats.primary.intelligence);
            var statChangeEventTemporary = battleEvent as IStatChangeEventTemporary;
            if (statChangeEventTemporary != null)
            {
                statChangeEventTemporary.ticks = TickHelpers.SecondsToTicks(this.time.Get(level, B.cardSettings.maxSkillLevel));
            }
            var statChangeEventExtended = battleEvent as IStatChangeEventExtended;
            if (statChangeEventExtended != null)
            {
                // A fresh array is sized to the configured extra values, and entry i is evaluated
                // at this level; this matches description types i+2.
                statChangeEventExtended.values = new double[this.values.values.Length];
                for (int i = 0; i < statChangeEventExtended.values.Length; i++)
                {
                    statChangeEventExtended.values[i] = this.values.values[i].Get(level, B.cardSettings.maxSkillLevel);
                }
            }
            var behaviourContainer = battleEvent as IEventBehavourContainer;
            if (behaviourContainer != null)
            {
                // The event receives this parameter's behaviour and the activating skill instance.
                behaviourContainer.behaviour = behaviour;
                behaviourContainer.skill = skill;
            }
            return battleEvent;
        }

        [Serializable]
        public class AdditionalValues
        {
            public ValueByLevelFormula[] values;
        }

        /// <summary>
        /// Logging for the battle module, used when the damage kind has to be guessed.
        /// </summary>
        private class Log : LogModule<LogModuleConfigs.Battle> { }
    }
}
