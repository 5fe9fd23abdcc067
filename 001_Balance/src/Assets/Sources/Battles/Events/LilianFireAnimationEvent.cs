/*
 * Animation event for one card, with a settable flag recording whether it was interrupted.
 */
namespace Assets.Sources.Battles.Events
{
    public class LilianFireAnimationEvent : BattleEvent<LilianFireAnimationEvent>, IAnimationContext
    {
        public bool isInterrupted { get; set; }
        public CardId cardId;
    }
}
