/*
 * Declares serializable behaviour settings for three PlagueBros skills and the stat-change
 * activation events that carry them. Each activation implements IEventBehavourContainer, exposing
 * its ISkillEventBehavour and SkillInstance as settable properties.
 */
using System;
using Balance;
using NetworkProtocol;
using NetworkProtocol.Cards;
using UnityEngine;
using Random = System.Random;

[Serializable]
public class PlagueBrosSneakyStabBehaviour : ISkillEventBehavour
{
    public SkillParam[] daggerParams;
    public double daggerDamageDelay;
    public SkillParam[] gunParams;
    public double gunDamageDelay;
}

[Serializable]
public class PlagueBrosToxicForceBehaviour : ISkillEventBehavour
{
    public SkillParam[] debuffParams;
}

[Serializable]
public class PlagueBrosRottingWoundsBehaviour : ISkillEventBehavour
{
    /// <summary>
    /// Each formula gives a per-poison multiplier by level, one each for physical and magic crit
    /// rate and crit damage.
    /// </summary>
    public ValueByLevelFormula physCritRateMultiplierPerPoison;
    public ValueByLevelFormula physCritDamageMultiplierPerPoison;
    public ValueByLevelFormula magicCritRateMultiplierPerPoison;
    public ValueByLevelFormula magicCritDamageMultiplierPerPoison;
}

[InspectorName("Damage/Bonus Skill Damage per Poison Dot")]
public class BonusDamagePerPoisonDotEvent : StatChangeEvent<BonusDamagePerPoisonDotEvent>
{
}

[InspectorName("Heroes/PlagueBros/Sneaky Stab")]
public class PlagueBrosSneakyStabActivation : StatChangeEvent<PlagueBrosSneakyStabActivation>, IEventBehavourContainer
{
    /// <summary>
    /// Only Sneaky Stab overrides ignoreValue to true, and the other activations keep the base
    /// setting.
    /// </summary>
    public override bool ignoreValue => true;

    public ISkillEventBehavour behaviour { get; set; }
    public SkillInstance skill { get; set; }
}

[InspectorName("Heroes/PlagueBros/Toxic Force")]
public class PlagueBrosToxicForceActivation : StatChangeEventTemporary<PlagueBrosToxicForceActivation>, IEventBehavourContainer
{
    public ISkillEventBehavour behaviour { get; set; }
    public SkillInstance skill { get; set; }
}

[InspectorName("Heroes/PlagueBros/Rotting Wounds")]
public class PlagueBrosRottingWoundsActivation : StatChangeEvent<PlagueBrosRottingWoundsActivation>, IEventBehavourContainer
{
    public ISkillEventBehavour behaviour { get; set; }
    public SkillInstance skill { get; set; }
}
