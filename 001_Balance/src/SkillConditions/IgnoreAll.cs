/*
 * Filter condition that empties the filtered card list, so no card passes it.
 */
namespace SkillConditions
{
	[FullInspector.InspectorDropdownName("Ignore all")]
	public class IgnoreAll : SkillFilterCondition
	{
		public override void Filter (BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, System.Collections.Generic.List<BattleCard> filteredCards)
		{
			filteredCards.Clear ();
		}
	}
}
