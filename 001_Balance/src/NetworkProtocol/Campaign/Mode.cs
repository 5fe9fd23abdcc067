/*
 * Campaign difficulty mode, sent on the wire as its 32-bit value.
 */
namespace NetworkProtocol.Campaign
{
  public enum Mode
  {
    Normal = 0,
    Elite = 1,
  }
}
