using Assets.Sources.Battles.Events;

/// <summary>
/// <para>ISimEvent</para>
/// <para>
/// Launches a projectile attack . 
/// and there will be a real attack event.
/// RealAttackEvent (calculates projectile speed and generates HitAttackEvent after it)
/// HitAttackEvent can deals damage and heal stuff, also it generates SkillEvents (be careful - recursion) 
/// </para>
/// </summary>
public class LaunchProjectileEvent : BattleEvent<LaunchProjectileEvent>
{
    /// <summary>
    /// Card that fires the projectile.
    /// </summary>
    public CardId attackerCardId;
    /// <summary>
    /// Card the projectile flies to.
    /// </summary>
    public CardId targetCardId;

    // на какое время снаряд засчитается атакой
    // если он не попал (или попал позже, чем истечет это время)
    // (чтобы не висели старые объекты)
    public int projectileLifetimeTicks;
}

/// <summary>
/// Projectile not bound to a normal attack, carrying its own speed and context.
/// </summary>
public class LaunchDetachedProjectileEvent : BattleEvent<LaunchDetachedProjectileEvent>
{
    /// <summary>
    /// Card that launches the projectile.
    /// </summary>
    public CardId launcherCardId;
    public CardId targetCardId;
    /// <summary>
    /// Projectile to fly.
    /// </summary>
    public Projectile projectile;
    /// <summary>
    /// Speed setting for the flight.
    /// </summary>
    public Projectile.Speed projectileSpeed;
    /// <summary>
    /// When true the flight ignores Unity time scale, so it keeps going during slow motion or
    /// pause.
    /// </summary>
    public bool ignoreTimeScale;
    /// <summary>
    /// Extra context for what happens when the projectile lands.
    /// </summary>
    public IDetachedProjectileContext context;
}
