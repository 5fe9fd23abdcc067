/*
 * Battle kinds; 1 to 5 follow BattleSource's field ids, kAny is 0.
 */
namespace NetworkProtocol.Battle
{
  public enum BattleType
  {
    kAny = 0,
    kTest = 1,
    kCampaign = 2,
    kArena = 3,
    kCrusade = 4,
    kChallenge = 5,
  }
}
