/*
 * Kinds of statistics record, carried as field 1 of StatisticsServerMessage.
 */
namespace NetworkProtocol.ServerMessages
{
  public enum StatisticsMessageType
  {
    Earn = 0,
    Spend = 1,
    Buy = 2,
    Win = 3,
    Costs = 4,
    BoxReward = 5,
    GoodsIncomeCount = 6,
    kSinkSoft = 7,
    kSinkMedium = 8,
    ProfileInfo = 9,
  }
}
