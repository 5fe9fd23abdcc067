/*
 * Quest states with fixed integer values, NotAvailable 0 through RewardReceived 3.
 */
namespace NetworkProtocol.Quests
{
  public enum QuestState
  {
    NotAvailable = 0,
    Available = 1,
    Completed = 2,
    RewardReceived = 3,
  }
}
