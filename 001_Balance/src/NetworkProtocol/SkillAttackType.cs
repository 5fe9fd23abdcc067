/*
 * Declares SkillAttackType, whose only named value is Melee, equal to zero.
 */
namespace NetworkProtocol
{
  public enum SkillAttackType
  {
    Melee = 0,
  }
}
