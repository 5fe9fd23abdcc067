namespace NetworkProtocol.Battle
{
  /// <summary>
  /// Star results of a campaign battle.
  /// </summary>
  public static class BattleResultType
  {
    /// <summary>
    /// A win with the whole squad standing: three stars.
    /// </summary>
    public const int kWin3S = 3;
  }
}
