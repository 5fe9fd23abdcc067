/*
 * Two time windows, real-time and daily, with fixed values zero and one.
 */
namespace NetworkProtocol.Leaderboards
{
  public enum TimePeriod
  {
    RealTime = 0,
    Daily = 1,
  }
}
