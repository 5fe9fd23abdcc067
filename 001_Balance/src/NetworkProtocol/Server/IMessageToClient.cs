namespace NetworkProtocol.Server
{
  /// <summary>
  /// Marks the payload structs that a MessageToClient can carry.
  /// </summary>
  public interface IMessageToClient
  {
  }
}
