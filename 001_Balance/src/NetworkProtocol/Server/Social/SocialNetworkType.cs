/*
 * Social networks a SocialFriendIdList can name, sent as 32-bit integers.
 */
namespace NetworkProtocol.Server.Social
{
  public enum SocialNetworkType
  {
    None = 0,
    Facebook = 1,
    GooglePlus = 2,
    AppleGameCenter = 3,
  }
}
