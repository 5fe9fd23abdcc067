/*
 * Leaderboard categories, each pinned to an explicit integer from zero to three.
 */
namespace NetworkProtocol.Leaderboards
{
  public enum LeaderboardType
  {
    Rank = 0,
    TotalPower = 1,
    TotalStars = 2,
    ArenaDeckPower = 3,
  }
}
