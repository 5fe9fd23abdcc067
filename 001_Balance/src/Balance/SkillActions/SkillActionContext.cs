/*
 * Holds the state one skill action works on: skill instance, performer, trigger card, simulation
 * and a mutable target list whose first entry is exposed as targetCard. Actions reset, filter and
 * read this list, and clones let one context be split per target.
 */
using System.Collections.Generic;

namespace Balance.SkillActions
{
    public class SkillActionContext
    {
        public NetworkProtocol.Cards.SkillInstance skillInstance;
        public BattleCard performerCard;
        public BattleCard triggerCard;
        public BattleSimContext simContext;

        public bool waitIgnoreTimeScale;

        private List<BattleCard> targetCards;

        public BattleCard targetCard { get; private set; }
        public int targetCount => targetCards.Count;

        public void ResetTargetCards(List<BattleCard> targetCards = null)
        {
            this.targetCards = targetCards;
            // A null or empty list leaves targetCard at its previous value instead of clearing it.
            if (isValid)
            {
                targetCard = targetCards[0];
            }
        }

        public void ApplyFilter(SkillFilterCondition f)
        {
            // The filter receives the context's own list, not a copy.
            f.Filter(simContext, performerCard, triggerCard, targetCards);
        }
        
        public CardId performerCardId => performerCard.id;
        public CardId targetCardId => targetCard.id;
        public bool isValid => targetCards != null && targetCards.Count > 0;

        public IEnumerable<BattleCard> targets
        {
            get
            {
                foreach (BattleCard c in targetCards)
                {
                    yield return c;
                }
            }
        }

        public SkillActionContext Clone()
        {
            // Shallow copy: the clone shares the target list until ResetTargetCards gives it a new
            // one.
            return this.MemberwiseClone() as SkillActionContext;
        }

        /// <summary>
        /// A clone aimed at the one target given.
        /// </summary>
        public SkillActionContext Clone(BattleCard target)
        {
            var clone = Clone();
            clone.ResetTargetCards(new List<BattleCard> { target });
            return clone;
        }

        public int AdditionalWaitTicks;
        public bool isCompleted;
    }
}
