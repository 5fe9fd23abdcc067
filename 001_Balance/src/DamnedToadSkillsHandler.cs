/// <summary>
/// Runs the Damned Toad's eat-enemy skill. After a level-based chance roll it locks the toad,
/// removes the target from view and ticks through a meal that heals the toad and banks damage from
/// another skill. At the end it brings the target back and deals the banked damage. Every timed
/// pause goes through WaitWithDeathInterrupt, so the death of either card cuts the meal short.
/// </summary>
[ System.Serializable ]
[ FullInspector.InspectorName( "Heroes/Damned Toad/Eat enemy" ) ]
public class DamnedToadEatEnemyEvent : StatChangeEventTemporary < DamnedToadEatEnemyEvent >, IStatChangeEventExtended, IEventBehavourContainer
{
    public override bool ignoreValue { get { return true; } }
    public double[] values { get; set; }
    public Balance.ISkillEventBehavour behaviour { get; set; }
    public NetworkProtocol.Cards.SkillInstance skill { get; set; }
}

/// <summary>
/// Configures the meal: whether it stops once no attackable rival is left, and the effect shown on
/// the toad while eating.
/// </summary>
public class DamnedToadEatingBehaviour : Balance.ISkillEventBehavour, IAssetRefsEnumerator
{
    public bool stopEatingIfLastEnemy;
    public Balance.AssetRef< DamnedToadEatingEffect > effect;
    
    public void GetAssetRefs( ref System.Collections.Generic.List< Balance.AssetRef > assetRefs )
    {
        if( effect != null )
            assetRefs.Add( effect );
    }
}

public class DamnedToadSkillsHandler : BattleEventHandler
{
	/// <summary>
	/// Wraps Wait so that a DeathEvent targeting the toad or the eaten card interrupts it; ids are
	/// compared as ints.
	/// </summary>
	private BattleWaitEvent WaitWithDeathInterrupt( int waitTicks, DamnedToadEatEnemyEvent ev )
	{
		var waitEvent = Wait( waitTicks, null );
        waitEvent.AddWaitInterruptor< DeathEvent >( evc => ( int )evc.targetCardId == ( int )ev.performerCardId || ( int )evc.targetCardId == ( int )ev.targetCardId );
        return waitEvent;
	}
	
	[SimEventHandler] public System.Collections.Generic.IEnumerable< BattleEvent > Handle( DamnedToadEatEnemyEvent ev )
    {
        var performerCard = SimContext.GetBattleCard( ev.performerCardId );
        if( !performerCard.IsReachable )
            yield break;

        var targetCard = SimContext.GetBattleCard( ev.targetCardId );
        if( !targetCard.IsAttackable || targetCard.Immovable )
            yield break;

        // Chance is 5% per point of 20 plus skill level minus target level, clamped to 0..20. For
        // example, skill level 3 against level 10 gives 13 * 0.05 = 0.65. Any skill level at or
        // above the target's level gives 1.0, which NextDouble never exceeds.
        var magicChance = UnityEngine.Mathf.Clamp( 20 + performerCard.manualSkill.skillInstance.Level - targetCard.cardInstance.Level, 0, 20 ) * 0.05;
        if( SimContext.random.NextDouble() > magicChance )
            yield break;

        var originalSkill = performerCard.GetSkill( ( SkillId )1 ).skillInstance;
        var hasOriginalSkill = originalSkill.Level > 0;
        var phys = 0;
        var magic = 0;
        var stopEatingIfLastEnemy = ( ev.behaviour as DamnedToadEatingBehaviour ).stopEatingIfLastEnemy;
        
        // ev is the key in both sets and is removed from them again at the end of the handler.
        performerCard.LockMotion.Add( ev );
        performerCard.Immovable.Add( ev );
        var startEvent = new RemoveCardStartEvent{ targetCardId = ( int )ev.targetCardId, fadeTime = ev.values[ 0 ] };
        yield return startEvent;

        yield return WaitWithDeathInterrupt( TickHelpers.SecondsToTicks( ev.values[ 0 ] ), ev );
        var heroEffectEvent = new CommonEffectsAnimator.HeroEffectEvent{ targetId = ev.performerCardId, performerId = ev.performerCardId, effect = ( ev.behaviour as DamnedToadEatingBehaviour ).effect, disappearAfterSeconds = TickHelpers.TicksToAnimationTime( ev.ticks ) };
        yield return heroEffectEvent;

        var ticks = ev.ticks;
        var tickTime = TickHelpers.SecondsToTicks( ev.values[ 2 ] );
        var waitEvent = default( BattleWaitEvent );
        var wasFinished = false;
        while( ticks > 0 )
        {
        	// The last slice is shortened to what remains, e.g. 100 ticks with 30-tick slices runs
        	// 30, 30, 30, 10.
        	var newTickTime = UnityEngine.Mathf.Min( tickTime, ticks );
            yield return waitEvent = WaitWithDeathInterrupt( newTickTime, ev );
            if( waitEvent.IsInterrupted )
            {
                wasFinished = true;
                break;
            }

            // Heals the share values[3] of missing HP each slice, e.g. maxHp 1000, hp 600 and
            // share 0.05 heal 20; amounts below 1 are skipped.
            var currentHpChange = ( performerCard.stats.maxHp - performerCard.stats.hp ) * ev.values[ 3 ];
            if( currentHpChange >= 1 )
            	yield return new ApplyHealEvent{ performerCardId = ev.performerCardId, targetCardId = ev.performerCardId, value = currentHpChange };
            
            if( hasOriginalSkill )
            {
				// Each slice generates the other skill's first-parameter event and adds its value,
				// truncated to int, to physical or magic damage according to its phys flag.
				var statChangedEvent = originalSkill.skill.parameters[ 0 ].GenerateEvent( SimContext, ev.performerCardId, ev.targetCardId, originalSkill ) as IStatChangeEvent;
				phys += statChangedEvent.phys ? ( int )statChangedEvent.value : 0;
				magic += statChangedEvent.phys ? 0 : ( int )statChangedEvent.value;
			}

            if( stopEatingIfLastEnemy && SimContext.GetRivals( performerCard ).Attackable().Count == 0 )
            	break;

            ticks -= newTickTime;
		}

		heroEffectEvent.isInterrupted = true;
		// A death interrupt skips the closing pause of values[1] seconds.
		if( !wasFinished )
			yield return WaitWithDeathInterrupt( TickHelpers.SecondsToTicks( ev.values[ 1 ] ), ev );

        var stopEvent = new RemoveCardStopEvent{ startEvent = startEvent, targetCardId = ( int )ev.targetCardId, fadeTime = ev.values[ 0 ] };
        yield return stopEvent;

		// Waits one more span, values[0] seconds, after the removal stops and before the banked
		// damage lands.
		var time = ev.values == null || ev.values.Length <= 0 ? ev.ticks : ev.values[ 0 ];
		yield return Wait( TickHelpers.SecondsToTicks( time ), null );

        if( phys > 0 || magic > 0 )
        	yield return new DamageEvent{ performerCardId = ev.performerCardId, targetCardId = ev.targetCardId, phys = phys, magic = magic, type = DamageType.Skill };
        
        performerCard.LockMotion.Remove( ev );
        performerCard.Immovable.Remove( ev );
    }
}
