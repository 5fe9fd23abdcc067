/*
 * Shared enumerations and one small struct for the balance code: stat kinds, card and item
 * rarities, primary stats, skill activation modes and cast triggers, ranges, card tags, campaign
 * and battle modes, lock kinds, resources, battle backgrounds and chest kinds. Most enums take
 * implicit values counting up from 0. The exceptions are explicit values and negative sentinels,
 * which matter wherever these enums are cast to or from int.
 */
using System;
using ExpressionParser;
using NetworkProtocol;

namespace Balance
{
    public enum StatType {
        None,
        Agility,
        Strength,
        Intelligence,
        Hp,
        Accuracy,
        Dodge,
        AttackSpeed,
        PhysArmor,
        MagicResist,
        PhysCritRate,
        MagicCritRate,
        PhysDamage,
        MagicDamage,
        HpRegeneration,
        ManaRenegeration,
        Vampirism,
        HealthBuff,
        MaxHp,
        PhysPenetration,
        MagicPenetration,
        MagicCritMultExt
    };

    /// <summary>
    /// Count equals 5, the number of rarities before it. Undefined is -1, which lies outside 0..4.
    /// </summary>
    public enum CardRarity {Common, Uncommon, Rare, Epic, Legendary, Count, Undefined = -1};
    /// <summary>
    /// Values run 0..2. PrimaryStatType.Agility is 0 while StatType.Agility is 1, so casting an int
    /// between the two enums shifts by one.
    /// </summary>
    public enum PrimaryStatType {Agility = 0, Strength, Intelligence};
    public enum SkillActivationType
    {
        None,
        ByChance,
        ByCount,
        ByTime,
        ByCooldown,
        ByLevelChance
    }

    /// <summary>
    /// Values have gaps. OnDefence jumps to 5, so 3, 4 and 10 match no member. Permanent = 8 and
    /// OnDeath = 9 are set explicitly. OnSummon = 11 makes FromOtherSkill 12, StatModifier 13 and
    /// OnEveryUpdate 14.
    /// </summary>
    public enum SkillCastTrigger
    {
        Manual = 0,
        OnCounterAttack,
        OnAttack,
        OnDefence = 5,
        OnSuccessAttack,
        OnUpdateHp,
        OnDeath = 9,
        Permanent = 8,
        OnSummon = 11,
        FromOtherSkill,
        StatModifier,
        OnEveryUpdate,
        None = -1,
    }
    
    public enum Range
    {
        Melee,
        Middle,
        Long
    }

    public enum CardTag
    {
        Male,
        Female,
        Starter,
        Sea,
        Undead,
        Animal
    }
    
    public enum CampaignModeEx
    {
        Normal = 0,
        Elite = 1,
        Mixed = 2
    }
    
    public enum LockType
    {
        Silent = 0,
        Motion = 1,
        Cursed = 2,
        AutoAttack = 3
    }

    /// <summary>
    /// Basic takes 0, so ItemRarity.Common is 1 while CardRarity.Common is 0.
    /// </summary>
    public enum ItemRarity
    {
        Basic = 0,
        Common,
        Uncommon,
        Rare,
        Epic,
        Legendary
    }

    public struct LevelDescription
    {
        public int level;
        public int stars;
        public int rarity;
    }

    public enum ResourceType
    {
         Money,
         Crystal,
         Orbs
    }

    public enum BattleBackgroundType {
        Forest,
        Prison,
        Barn,
        Tavern,
        Chapel,
        Grotto,
        Mill,
        Swamp,
        Bardel,
        TreeOfLife,
        Spider,
        Ship,
        TwoTree,
        Marquee,
        Crusade1,
        Crusade2,
        Crusade3,
        Crusade4,
        Fortress,
        /// <summary>
        /// Count equals 19, the number of backgrounds before it.
        /// </summary>
        Count
    }

    public enum BattleTypeEx {
        /// <summary>
        /// Any = -1 puts Test at 0 and Mixed at 6.
        /// </summary>
        Any = -1,
        Test,
        Campaign,
        Arena,
        Crusade,
        Challenge,
        Elite,
        Mixed
    }

    public enum ChestType {
        Bronze,
        Gold,
        Any
    }

    
}
