/// <summary>
/// Turns alchemist potion activations into battle events. The shield potion yields none. The random
/// potion picks heal, magic poison, area magic damage or stun, and scales the first three by
/// ev.value times that effect's weight in ev.values.
/// </summary>
public class AlchemistSkillsHandler : BattleEventHandler
{
	[SimEventHandler]public System.Collections.Generic.IEnumerable< BattleEvent > Handle( AlchemistShieldPotionActivation ev )
	{
		yield break;
	}

	[SimEventHandler]public System.Collections.Generic.IEnumerable< BattleEvent > Handle( AlchemistRandomPotionActivation ev )
	{
		// Draws 0 to 3. A zero weight bumps the pick up one slot, once; for example, 1 with
		// values[1] == 0 becomes area damage.
		var random = SimContext.random.Next( 4 );
		if( random < 3 && ev.values[ random ] == 0 )
			random += 1;

		switch( random )
		{
		case 0:
			if( ev.values[ 0 ] > 0 )
				yield return new ApplyHealEvent{ performerCardId = ev.performerCardId, targetCardId = ev.targetCardId, value = ev.value * ev.values[ 0 ] };
			break;
		case 1:
			yield return new ApplyPoisonEvent{ performerCardId = ev.performerCardId, targetCardId = ev.targetCardId, value = ev.value * ev.values[ 1 ], ticks = ev.ticks, values = new double[]{ 1 }, magic = true };
			break;
		case 2:
			yield return new AoeDamageEvent{ performerCardId = ev.performerCardId, targetCardId = ev.targetCardId, value = ev.value * ev.values[ 2 ], magic = true };
			break;
		case 3:
			yield return new ApplyStunEvent{ performerCardId = ev.performerCardId, targetCardId = ev.targetCardId, ticks = ev.ticks };
			break;
		}
	}
}
