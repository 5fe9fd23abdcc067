/*
 * Declares ServerNotificationType as an enum with no named values.
 */
namespace NetworkProtocol
{
  public enum ServerNotificationType
  {
  }
}
