/// <summary>
/// Boolean battle-card attribute type with no members of its own.
/// </summary>
public class SilentExceptManualAttribute : BattleCard.BoolAttribute
{
}
