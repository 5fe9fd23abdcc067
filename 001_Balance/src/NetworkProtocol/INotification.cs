namespace NetworkProtocol
{
  /// <summary>
  /// A notification the player can switch on or off.
  /// </summary>
  public interface INotification
  {
    bool Enabled { get; set; }
  }
}
