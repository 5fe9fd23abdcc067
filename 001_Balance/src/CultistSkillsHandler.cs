/// <summary>
/// Holds Cultist sphere data, a spawn-sphere stat event, the sphere behaviour settings and a
/// handler that reapplies a stored per-card magic damage bonus at fight start. The bonuses live in
/// a dictionary on the simulation context's state holder, which GetSavedState creates on first use.
/// Because of that they outlast this handler instance and are read back on each
/// CardStartFightEvent.
/// </summary>
public class CultistSphereAnimation : BattleEvent< CultistSphereAnimation >
{
	public CardId cardId, targetCardId;
	public int index;
    public float sphereDistance;
    public bool launched;
    public double time;
    public CultistSphereEffect effect;
}

/// <summary>
/// Overrides ignoreValue to false, so this event's value is not flagged as ignored.
/// </summary>
[ FullInspector.InspectorName( "Heroes/Cultist/Spawn sphere" ) ]
public class CultistSpawnSphere : StatChangeEventBehaviour< CultistSpawnSphere >
{ public override bool ignoreValue{ get{ return false; } } }

public class CultistSphereBehaviour : Balance.ISkillEventBehavour, IAssetRefsEnumerator
{
    public float sphereDistance;
    public Balance.AssetRef< CultistSphereEffect > effect;
    public double sphereAppearEffect;
    [ FullInspector.InspectorShowIf( "launchOther" ) ] public Balance.AssetRef< BattleHeroEffect > deathEffect;
    public bool launchOther;
    [ FullInspector.InspectorShowIf( "launchOther" ) ] public double speed;
    public Balance.ValueByLevelFormula manaRate;
    public Balance.ValueByLevelFormula magicCritBonus;
    public Balance.ValueByLevelFormula magicCritMultBonus;
    public Balance.ValueByLevelFormula magicDamageBonus;

    /// <summary>
    /// Adds only the asset references that are set, so a behaviour with no sphere or death effect
    /// adds nothing.
    /// </summary>
    public void GetAssetRefs( ref System.Collections.Generic.List< Balance.AssetRef > assetRefs )
    {
        if( effect != null )
            assetRefs.Add( effect );
        if( deathEffect != null )
            assetRefs.Add( deathEffect );
    }
}

public class CultistSkillsHandler : BattleEventHandler
{
	private const string magicDamageBonusKey = "cultistMagicDamageBonus";
	private System.Collections.Generic.Dictionary< CardId, System.Collections.Generic.List< CultistSphereAnimation > > spawnedSpheres = new System.Collections.Generic.Dictionary< CardId, System.Collections.Generic.List< CultistSphereAnimation > >();
	private System.Collections.Generic.Dictionary< CardId, int > spawnedSphereCount = new System.Collections.Generic.Dictionary< CardId, int >();
	
	/// <summary>
	/// Creates the dictionary under magicDamageBonusKey on the first call and returns that same
	/// instance afterwards; the as cast yields null if another type is stored under the key.
	/// </summary>
	private System.Collections.Generic.Dictionary< CardId, double > GetSavedState( BattleSimContext context )
	{
		if( !context.stateHolder.states.ContainsKey( magicDamageBonusKey ) )
			context.stateHolder.states.Add( magicDamageBonusKey, new System.Collections.Generic.Dictionary< CardId, double >() );

		return context.stateHolder.states[ magicDamageBonusKey ] as System.Collections.Generic.Dictionary< CardId, double >;
	}

	[SimEventHandler] public System.Collections.Generic.IEnumerable< BattleEvent > Handle( CardStartFightEvent ev )
	{
		var cultistMagicDamageBonuses = GetSavedState( SimContext );
		// A card with a saved bonus gets it as a magic damage change lasting the full fight time
		// in ticks; cards without one get nothing.
		if( cultistMagicDamageBonuses.ContainsKey( ev.cardId ) )
			yield return new MagicDamageAbsChangeEvent{ performerCardId = ev.cardId, targetCardId = ev.cardId, value = cultistMagicDamageBonuses[ ev.cardId ], ticks = TickHelpers.SecondsToTicks( B.battleSettings.fightTimeSec ) };
	}
}
