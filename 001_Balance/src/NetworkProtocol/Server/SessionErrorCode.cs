/*
 * Codes a SessionError carries, sent on the wire as their 32-bit integer values.
 */
namespace NetworkProtocol.Server
{
  public enum SessionErrorCode
  {
    UNKNOWN_SESSION = 0,
    INVALID_ACCESS_TOKEN = 1,
    OTHER_DEVICE_LOGIN = 2,
    CLIENT_UPDATE_REQUIRED = 3,
    BALANCE_UPDATE_REQUIRED = 4,
    SERVER_MAINTENANCE = 5,
  }
}
