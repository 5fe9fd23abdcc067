namespace NetworkProtocol.Battle
{
  public partial class ManualBattle
  {
    /// <summary>
    /// The player's inputs by tick, replayed with the battle. Kept beside the wire fields: it is
    /// not written by Write.
    /// </summary>
    [System.NonSerialized]
    public InputSimEvents<BattleEvent> inputBattleEvents;
  }
}
