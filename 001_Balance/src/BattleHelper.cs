using System.Collections.Generic;

/// <summary>
/// Target searches shared by the battle handlers.
/// </summary>
public static class BattleHelper
{
	/// <summary>
	/// The reachable cards on the center card's side (the center included) whose distance from it
	/// is within area; an area of 0 or less means the battle settings' aoeRange.
	/// </summary>
	public static List<BattleCard> collectReachableAoETargets(BattleSimContext simContext, BattleCard center, double area)
	{
		if (area <= 0)
			area = B.battleSettings.aoeRange;
		return simContext.GetAllies(center).FindAll(c => c.IsReachable && c.GetDistance(center) <= area);
	}
}
