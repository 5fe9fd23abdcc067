namespace NetworkProtocol
{
  public enum LocalNotificationType
  {
    FullStamina = 0,
    FullSkillPoins = 1,
    ShopUpdated = 2,
  }
}
