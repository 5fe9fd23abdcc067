/// <summary>
/// Coin reward for one card, with the coins gained and a total count.
/// </summary>
public class CoinsRewardEvent : BattleEvent<CoinsRewardEvent>
{
    public CardId cardId;
    public int coins;
    public int totalCoins;
}
