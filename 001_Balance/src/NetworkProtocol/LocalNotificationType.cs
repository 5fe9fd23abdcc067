/*
 * Local notification kinds, with explicit integer values running zero through six.
 */
namespace NetworkProtocol
{
  public enum LocalNotificationType
  {
    FreeStamina1 = 0,
    FreeStamina2 = 1,
    FreeStamina3 = 2,
    FreeStamina4 = 3,
    FullStamina = 4,
    FullSkillPoins = 5,
    ShopUpdated = 6,
  }
}
