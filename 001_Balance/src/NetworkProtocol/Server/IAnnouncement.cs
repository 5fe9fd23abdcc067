namespace NetworkProtocol.Server
{
  /// <summary>
  /// Marks the payload structs that an Announcement can carry.
  /// </summary>
  public interface IAnnouncement
  {
  }
}
