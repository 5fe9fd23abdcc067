/// <summary>
/// Applies Beorn's temporary armor break as an absolute physical armor change, but only when his
/// second skill is unlocked and the target is still reachable.
/// </summary>
[ FullInspector.InspectorName( "Heroes/Beorn/Armor Break if Second skill unlocked" ) ]
public class BeornArmorBreakIfSecondSkillExist : StatChangeEventTemporary< BeornArmorBreakIfSecondSkillExist > {}

public class BeornSkillsHandler : BattleEventHandler
{
	[SimEventHandler] public System.Collections.Generic.IEnumerable< BattleEvent > Handle( BeornArmorBreakIfSecondSkillExist ev )
	{
		var performerCard = SimContext.GetBattleCard( ev.performerCardId );
		// Skills[1] is the second skill; fewer than two skills, or level 0 there, yields nothing.
		if( performerCard.cardInstance.Skills.Count < 2 || performerCard.cardInstance.Skills[ 1 ].Level == 0 )
			yield break;

		var targetCard = SimContext.GetBattleCard( ev.targetCardId );
		if( !targetCard.IsReachable )
			yield break;

		yield return new PhysArmorAbsChangeEvent{ performerCardId = ev.performerCardId, targetCardId = ev.targetCardId, value = ev.value, ticks = ev.ticks };
	}
}
