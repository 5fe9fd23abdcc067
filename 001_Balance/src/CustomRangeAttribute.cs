/// <summary>
/// Integer battle-card attribute type adding no members of its own.
/// </summary>
public class CustomRangeAttribute : BattleCard.IntAttribute
{
}
