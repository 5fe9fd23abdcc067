/*
 * Three fixed result codes, 0 to 2, for a profile-link attempt.
 */
namespace NetworkProtocol.Server
{
  public enum TryLinkProfileStatus
  {
    OK = 0,
    CurrentProfileAlreadyLinked = 1,
    AlreadyLinkedWithAnotherProfile = 2,
  }
}
