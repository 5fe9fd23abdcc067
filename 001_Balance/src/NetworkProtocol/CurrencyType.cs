/*
 * Numbers each currency kind; Currency sends the value as an I32 in field 1.
 */
namespace NetworkProtocol
{
  public enum CurrencyType
  {
    None = 0,
    Coins = 1,
    Crystals = 2,
    Energy = 3,
    Tickets = 4,
    Invite = 5,
    CoinsArena = 7,
    CoinsCrusade = 8,
    CoinsGrandArena = 9,
    CoinsGuild = 10,
    CoinsSoulShop = 11,
  }
}
