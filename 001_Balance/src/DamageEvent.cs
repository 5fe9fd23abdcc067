using Balance;
using static Balance.GameSettings;
using UnityEngine;

/// <summary>
/// <para>ISimEvent</para>
/// <para>
/// DamageEvent generated in SkillEvent and AttackEvent (SimulationContext set it) 
/// 0. Set attacker, target
/// 1. Get some stats (armor, magic resist ans may be other)
/// 2. Do the main math 
/// 3. Generate ApplyDamageEvents (one for phys and another for magic)
/// 4. Generate "On Damage" skill events for attacker and target
/// </para>
/// </summary>
public class DamageEvent : BattleEvent<DamageEvent>
{
 
    // кем был нанесен урон (записывается в симуляции насильно)
    public CardId performerCardId;

    // кому был нанесен урон
    public CardId targetCardId;

    // количество урона 
    public int     phys;

    /// <summary>
    /// Magic part of the damage, kept apart from phys so that armor and magic resist can be applied
    /// separately.
    /// </summary>
    public int     magic;

    // тип нанесенного урона
    public DamageType type;

    /// <summary>
    /// Scales the mana the hero gains from this damage.
    /// </summary>
    public double   manaCollectModifier;

}

///////////////////// APPLY DAMAGE /////////////////////

/// <summary>
/// Конечный урон, который получит персонаж
/// </summary>
public class ApplyDamageEvent : BattleEvent<ApplyDamageEvent>
{
    // основное событие уарона
    public DamageEvent origin;

    // конечный урон
    public int phys;
    /// <summary>
    /// Final magic damage after reductions, applied separately from phys.
    /// </summary>
    public int magic;

    // изменяется источником данного события!
    public bool physCrit;

    /// <summary>
    /// Crit flags are filled in by whatever raises this event, not here.
    /// </summary>
    public bool magicCrit;

}

///////////////////// ON RECIEVE DAMAGE /////////////////////

public class OnRecieveDamageEvent : BattleEvent<OnRecieveDamageEvent>
{
    /// <summary>
    /// Card that dealt the damage.
    /// </summary>
    public CardId performerCardId;

    /// <summary>
    /// Card that received the damage.
    /// </summary>
    public CardId targetCardId;

    /// <summary>
    /// Physical damage received.
    /// </summary>
    public int     phys;

    /// <summary>
    /// Magic damage received.
    /// </summary>
    public int     magic;

    /// <summary>
    /// Kind of damage, used to pick the popup text style.
    /// </summary>
    public DamageType type;

    /// <summary>
    /// True when the hit was critical.
    /// </summary>
    public bool crit;
}

/// <summary>
/// Fixed magic damage from a skill.
/// </summary>
[InspectorName("Damage/Magic Skill Damage")]
public class MagicDamageEvent : StatChangeEvent<MagicDamageEvent>
{
   
}

/// <summary>
/// Fixed physical damage from a skill.
/// </summary>
[InspectorName("Damage/Physical Skill Damage")]
public class PhysicalDamageEvent : StatChangeEvent<PhysicalDamageEvent>
{
   
}

/// <summary>
/// Magic skill damage derived from a stat.
/// </summary>
[InspectorName("Damage/Magic Skill Damage (Stat Dependent)")]
public class MagicDamageStatDependedEvent : StatChangeEventExtended<MagicDamageStatDependedEvent>
{
   
}

/// <summary>
/// Physical skill damage derived from a stat.
/// </summary>
[InspectorName("Damage/Physical Skill Damage (Stat Dependent)")]
public class PhysicalDamageStatDependedEvent : StatChangeEventExtended<PhysicalDamageStatDependedEvent>
{
    
}

/// <summary>
/// Temporary aura dealing holy damage.
/// </summary>
[InspectorName("Damage/Holy Damage Aura")]
public class HolyDamageAura : StatChangeEventTemporary<HolyDamageAura>
{
   
}


/// <summary>
/// Temporary damage effect against undead.
/// </summary>
[InspectorName("Damage/Undead")]
public class DamageUndeadEvent : StatChangeEventTemporary<DamageUndeadEvent>
{
   
}

/// <summary>
/// Temporary effect that triples damage.
/// </summary>
[InspectorName("Damage/Triple")]
public class TripleDamageEvent : StatChangeEventTemporary<TripleDamageEvent>
{
    
}


/// <summary>
/// Plain damage from the value set in the editor.
/// </summary>
[InspectorName("Damage/Common Damage")]
public class CommonDamageEvent : StatChangeEvent<CommonDamageEvent>
{
   
}

/// <summary>
/// Plain skill damage from the value set in the editor.
/// </summary>
[InspectorName("Damage/Skill Damage")]
public class SkillDamageEvent : StatChangeEvent<SkillDamageEvent>
{
   
}

[InspectorName("Damage/Plague Damage")]
public class PlagueDamageEvent : StatChangeEventExtended<PlagueDamageEvent>, IStatChangeEventTemporary
{
    /// <summary>
    /// Number of ticks the plague keeps dealing damage.
    /// </summary>
    public int ticks { get; set; }     
}

/// <summary>
/// Common damage dealt several times.
/// </summary>
[InspectorName("Damage/Multiple Common Damage")]
public class MultipleDamageEvent : StatChangeEventExtended<MultipleDamageEvent>
{
    
}

/// <summary>
/// Skill damage dealt several times.
/// </summary>
[InspectorName("Damage/Multiple Skill Damage")]
public class MultipleSkillDamageEvent : StatChangeEventExtended<MultipleSkillDamageEvent>
{
    
}

/// <summary>
/// Damage spread over an area.
/// </summary>
[InspectorName("Damage/AOE")]
public class AoeDamageEvent : StatChangeEvent<AoeDamageEvent>
{
    public double detectionArea { get; set; }
}

/// <summary>
/// Temporary extra damage.
/// </summary>
[InspectorName("Damage/Bonus Damage")]
public class BonusDamageEvent : StatChangeEventTemporary<BonusDamageEvent>
{
    
}

/// <summary>
/// Damage from an explosion.
/// </summary>
[InspectorName("Damage/Explosion Damage")]
public class ExplosionDamageEvent : StatChangeEventExtended<ExplosionDamageEvent>
{
    public double detectionArea { get; set; }
    public bool appliesAtAll { get; set; }
}

[InspectorName("Damage/Health Dependent Damage")]
public class HealthDependentDamageEvent : StatChangeEventExtended<HealthDependentDamageEvent>
{
    /// <summary>
    /// Amount comes from health, so the value set in the editor is not used.
    /// </summary>
    public override bool ignoreValue => true;
}

/// <summary>
/// Damage from an accurate shot.
/// </summary>
[InspectorName("Damage/Accurate Shot")]
public class AccurateShotEvent : StatChangeEvent<AccurateShotEvent>
{
   
}

[InspectorName("Damage/Attack by ghost")]
public class AttackByGhostEvent : StatChangeEventExtended<AttackByGhostEvent>, IStatChangeEventTemporary
{
    /// <summary>
    /// Number of ticks the ghost attack lasts.
    /// </summary>
    public int ticks { get; set; }
}

[InspectorName("Damage/Burn")]
public class BurnDamageEvent : StatChangeEventExtended<BurnDamageEvent>, IStatChangeEventTemporary
{
    /// <summary>
    /// Number of ticks the burn damage is dealt.
    /// </summary>
    public int ticks { get; set; }
}
