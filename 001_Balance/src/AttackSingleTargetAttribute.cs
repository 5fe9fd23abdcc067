/// <summary>
/// Boolean battle-card attribute that also stores one target card id.
/// </summary>
public class AttackSingleTargetAttribute : BattleCard.BoolAttribute
{
	public CardId targetId { get; set; }
}
