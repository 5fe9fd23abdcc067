/// <summary>
/// Boolean battle-card attribute type declared with an empty body.
/// </summary>
public class GhostAttribute : BattleCard.BoolAttribute
{
}
