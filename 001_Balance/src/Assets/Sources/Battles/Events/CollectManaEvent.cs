namespace Assets.Sources.Battles.Events
{
    public class CollectManaEvent : BattleEvent<CollectManaEvent>
    {
        /// <summary>
        /// Card that gathers the mana.
        /// </summary>
        public CardId cardId;

        // бонус маны от заклинаний (можно задать дополнительный параметр)
        public double  amount;
    }
}
