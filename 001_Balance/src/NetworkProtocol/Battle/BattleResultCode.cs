/*
 * Outcome code of a battle: incomplete, won or lost.
 */
namespace NetworkProtocol.Battle
{
  public enum BattleResultCode
  {
    kIncomplete = 0,
    kWin = 1,
    kLose = 2,
  }
}
