/// <summary>
/// Double-valued battle-card attribute type with no members of its own.
/// </summary>
public class MirrorDamageAttribute : BattleCard.DoubleAttribute
{
}
