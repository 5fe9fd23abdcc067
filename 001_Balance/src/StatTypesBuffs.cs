/*
 * Temporary stat buff events, all derived from StatChangeEventTemporary and all implementing
 * IStatBuff. CommonStatBuff leaves the stat and a mult flag open for each instance. Every other
 * class fixes its stat through an expression-bodied type property and carries an InspectorName
 * under Stat buffs/Abs or Stat buffs/Mult. Because an Abs and a Mult buff for the same stat expose
 * identical members, anything that treats them differently has to go by the class itself, not by
 * type.
 */
using Balance;
using static Balance.GameSettings;

/// <summary>
/// Unlike every other buff here, it has no InspectorName label. It keeps both the stat and the mult
/// flag as settable instance data rather than fixing them in the class.
/// </summary>
public class CommonStatBuff : StatChangeEventTemporary<CommonStatBuff>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    /// <summary>
    /// Defaults to false when not set. No named class below has this field; their Abs or Mult
    /// grouping exists only in class name and label.
    /// </summary>
    public bool mult;
    /// <summary>
    /// This one has a setter, yet the named classes implement IStatBuff with a getter alone, so
    /// that interface only requires type to be readable.
    /// </summary>
    public StatType type {get; set; }
}

// ###ChangeAbsStats

[InspectorName("Stat buffs/Abs/Agility")]
public class AgilityAbsChangeEvent : StatChangeEventTemporary<AgilityAbsChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    /// <summary>
    /// Expression-bodied getter: the same stat comes back on every read, and nothing can assign a
    /// different one.
    /// </summary>
    public StatType type => StatType.Agility;
}

/// <summary>
/// Each class passes itself as the generic argument to StatChangeEventTemporary, so every buff gets
/// its own specialised base type.
/// </summary>
[InspectorName("Stat buffs/Abs/Strength")]
public class StrengthAbsChangeEvent : StatChangeEventTemporary<StrengthAbsChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.Strength;
}

[InspectorName("Stat buffs/Abs/Intelligence")]
public class IntelligenceAbsChangeEvent : StatChangeEventTemporary<IntelligenceAbsChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.Intelligence;
}

/// <summary>
/// Only one absolute attack speed buff exists; the Mult group adds a second variant labelled no
/// animation.
/// </summary>
[InspectorName("Stat buffs/Abs/AttackSpeed")]
public class AttackSpeedAbsChangeEvent : StatChangeEventTemporary<AttackSpeedAbsChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.AttackSpeed;
}

/// <summary>
/// Hp and MaxHp are different StatType members, each with its own absolute buff class in this
/// group.
/// </summary>
[InspectorName("Stat buffs/Abs/Hp")]
public class HpAbsChangeEvent : StatChangeEventTemporary<HpAbsChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.Hp;
}

/// <summary>
/// Accuracy and Dodge each get an absolute and a multiplicative buff, one class apiece per group.
/// </summary>
[InspectorName("Stat buffs/Abs/Accuracy")]
public class AccuracyAbsChangeEvent : StatChangeEventTemporary<AccuracyAbsChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.Accuracy;
}

[InspectorName("Stat buffs/Abs/Dodge")]
public class DodgeAbsChangeEvent : StatChangeEventTemporary<DodgeAbsChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.Dodge;
}

[InspectorName("Stat buffs/Abs/PhysArmor")]
public class PhysArmorAbsChangeEvent : StatChangeEventTemporary<PhysArmorAbsChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.PhysArmor;
}

[InspectorName("Stat buffs/Abs/MagicResist")]
public class MagicResistAbsChangeEvent : StatChangeEventTemporary<MagicResistAbsChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.MagicResist;
}

/// <summary>
/// Physical and magic crit rate each have an absolute and a multiplicative buff class.
/// </summary>
[InspectorName("Stat buffs/Abs/PhysCritRate")]
public class PhysCritRateAbsChangeEvent : StatChangeEventTemporary<PhysCritRateAbsChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.PhysCritRate;
}

[InspectorName("Stat buffs/Abs/MagicCritRate")]
public class MagicCritRateAbsChangeEvent : StatChangeEventTemporary<MagicCritRateAbsChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.MagicCritRate;
}

/// <summary>
/// MagicCritMultExt has an absolute buff only; no class in the Mult group returns it.
/// </summary>
[InspectorName("Stat buffs/Abs/MagicCritMultExt")]
public class MagicCritMultExtAbsChangeEvent : StatChangeEventTemporary<MagicCritMultExtAbsChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.MagicCritMultExt;
}

/// <summary>
/// First of two absolute buffs returning PhysDamage; the second differs only in class name and
/// label.
/// </summary>
[InspectorName("Stat buffs/Abs/PhysDamage")]
public class PhysDamageAbsChangeEvent : StatChangeEventTemporary<PhysDamageAbsChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.PhysDamage;
}

[InspectorName("Stat buffs/Abs/PhysDamage(no animation)")]
public class PhysDamageAbsChangeWithoutAnimationEvent : StatChangeEventTemporary<PhysDamageAbsChangeWithoutAnimationEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    /// <summary>
    /// Returns the same stat as the plain PhysDamage buff above, so anything treating the two
    /// differently must check the class type.
    /// </summary>
    public StatType type => StatType.PhysDamage;
}

/// <summary>
/// Magic damage has a single absolute buff, with no no-animation twin, unlike physical damage.
/// </summary>
[InspectorName("Stat buffs/Abs/MagicDamage")]
public class MagicDamageAbsChangeEvent : StatChangeEventTemporary<MagicDamageAbsChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.MagicDamage;
}

/// <summary>
/// Regeneration buffs for Hp and ManaRenegeration follow; both stats also appear in the Mult group.
/// </summary>
[InspectorName("Stat buffs/Abs/HpRegeneration")]
public class HpRegenerationAbsChangeEvent : StatChangeEventTemporary<HpRegenerationAbsChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.HpRegeneration;
}

[InspectorName("Stat buffs/Abs/ManaRenegeration")]
public class ManaRenegerationAbsChangeEvent : StatChangeEventTemporary<ManaRenegerationAbsChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.ManaRenegeration;
}

/// <summary>
/// Absolute Vampirism buff; its Mult counterpart further down returns the same stat.
/// </summary>
[InspectorName("Stat buffs/Abs/Vampirism")]
public class VampirismAbsChangeEvent : StatChangeEventTemporary<VampirismAbsChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.Vampirism;
}

[InspectorName("Stat buffs/Abs/HealthBuff")]
public class HealthBuffAbsChangeEvent : StatChangeEventTemporary<HealthBuffAbsChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.HealthBuff;
}

/// <summary>
/// MaxHp, like HealthBuff above, is a separate stat; only the absolute group covers MaxHp.
/// </summary>
[InspectorName("Stat buffs/Abs/MaxHp")]
public class MaxHpAbsChangeEvent : StatChangeEventTemporary<MaxHpAbsChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.MaxHp;
}

/// <summary>
/// The two penetration buffs close the absolute group; no class in the Mult group returns either
/// penetration stat.
/// </summary>
[InspectorName("Stat buffs/Abs/Phys Penetration")]
public class PhysPenetraionAbsChangeEvent : StatChangeEventTemporary<PhysPenetraionAbsChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.PhysPenetration;
}

[InspectorName("Stat buffs/Abs/Magic Penetration")]
public class MagicPenetraionAbsChangeEvent : StatChangeEventTemporary<MagicPenetraionAbsChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.MagicPenetration;
}

// ###ChangeMultStats

[InspectorName("Stat buffs/Mult/Agility")]
public class AgilityMultChangeEvent : StatChangeEventTemporary<AgilityMultChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    /// <summary>
    /// Start of the Mult group. Its members have the same shape as the Abs ones, so an Abs and a
    /// Mult buff for one stat return the same type and differ only by class.
    /// </summary>
    public StatType type => StatType.Agility;
}

[InspectorName("Stat buffs/Mult/Strength")]
public class StrengthMultChangeEvent : StatChangeEventTemporary<StrengthMultChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.Strength;
}

[InspectorName("Stat buffs/Mult/Intelligence")]
public class IntelligenceMultChangeEvent : StatChangeEventTemporary<IntelligenceMultChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.Intelligence;
}

/// <summary>
/// Plain multiplicative attack speed buff; the next class returns the same stat under a
/// no-animation label.
/// </summary>
[InspectorName("Stat buffs/Mult/AttackSpeed")]
public class AttackSpeedMultChangeEvent : StatChangeEventTemporary<AttackSpeedMultChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.AttackSpeed;
}

[InspectorName("Stat buffs/Mult/AttackSpeed (no animation)")]
public class AttackSpeedMultChangeWithoutAnimationEvent : StatChangeEventTemporary<AttackSpeedMultChangeWithoutAnimationEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    /// <summary>
    /// Same AttackSpeed value as the buff above, so any distinct handling must key on the class,
    /// not on type.
    /// </summary>
    public StatType type => StatType.AttackSpeed;
}

[InspectorName("Stat buffs/Mult/Hp")]
public class HpMultChangeEvent : StatChangeEventTemporary<HpMultChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.Hp;
}

[InspectorName("Stat buffs/Mult/Accuracy")]
public class AccuracyMultChangeEvent : StatChangeEventTemporary<AccuracyMultChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.Accuracy;
}

[InspectorName("Stat buffs/Mult/Dodge")]
public class DodgeMultChangeEvent : StatChangeEventTemporary<DodgeMultChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.Dodge;
}

[InspectorName("Stat buffs/Mult/PhysArmor")]
public class PhysArmorMultChangeEvent : StatChangeEventTemporary<PhysArmorMultChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.PhysArmor;
}

[InspectorName("Stat buffs/Mult/MagicResist")]
public class MagicResistMultChangeEvent : StatChangeEventTemporary<MagicResistMultChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.MagicResist;
}

[InspectorName("Stat buffs/Mult/PhysCritRate")]
public class PhysCritRateMultChangeEvent : StatChangeEventTemporary<PhysCritRateMultChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.PhysCritRate;
}

[InspectorName("Stat buffs/Mult/MagicCritRate")]
public class MagicCritRateMultChangeEvent : StatChangeEventTemporary<MagicCritRateMultChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.MagicCritRate;
}

/// <summary>
/// Mult PhysDamage has a single class; the no-animation split exists only in the absolute group.
/// </summary>
[InspectorName("Stat buffs/Mult/PhysDamage")]
public class PhysDamageMultChangeEvent : StatChangeEventTemporary<PhysDamageMultChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.PhysDamage;
}

[InspectorName("Stat buffs/Mult/MagicDamage")]
public class MagicDamageMultChangeEvent : StatChangeEventTemporary<MagicDamageMultChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.MagicDamage;
}

[InspectorName("Stat buffs/Mult/HpRegeneration")]
public class HpRegenerationMultChangeEvent : StatChangeEventTemporary<HpRegenerationMultChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.HpRegeneration;
}

[InspectorName("Stat buffs/Mult/ManaRenegeration")]
public class ManaRenegerationMultChangeEvent : StatChangeEventTemporary<ManaRenegerationMultChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.ManaRenegeration;
}

[InspectorName("Stat buffs/Mult/Vampirism")]
public class VampirismMultChangeEvent : StatChangeEventTemporary<VampirismMultChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.Vampirism;
}

/// <summary>
/// HealthBuff closes the Mult group and is the last stat covered in both groups.
/// </summary>
[InspectorName("Stat buffs/Mult/HealthBuff")]
public class HealthBuffMultChangeEvent : StatChangeEventTemporary<HealthBuffMultChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public StatType type => StatType.HealthBuff;
}
