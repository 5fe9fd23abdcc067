/// <summary>
/// Boolean battle-card attribute type carrying no extra data.
/// </summary>
public class SoaringAttribute : BattleCard.BoolAttribute
{
}
