/*
 * Numbers the friend message kinds: invite, accept, decline, remove, revoke invite.
 */
namespace NetworkProtocol
{
  public enum FriendMessageState
  {
    Invite = 0,
    Accept = 1,
    Decline = 2,
    Remove = 3,
    RevokeInvite = 4,
  }
}
