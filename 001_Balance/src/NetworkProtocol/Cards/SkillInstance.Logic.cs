using System.Collections.Generic;
using Balance;

namespace NetworkProtocol.Cards
{
  public partial class SkillInstance
  {
    /// <summary>
    /// Slot of the skill on its card; CardInstance numbers its skills when it computes stats.
    /// </summary>
    [System.NonSerialized]
    public int id;

    public Skill skill
    {
      get { return SkillRef == null ? null : SkillRef.obj as Skill; }
    }

    public int MaxLevel
    {
      get { return B.cardSettings.maxSkillLevel; }
    }

    public int GetLevel()
    {
      return Level;
    }

    /// <summary>
    /// Stat bonus of a stat-modifier skill at its level, in the shape EquipmentItem gives. The
    /// skill's stats hold no separate multiplier part, so withMultipliers gives the same values.
    /// </summary>
    public Dictionary<StatType, double> GetStatsBonusByType(bool withBaseStats = false, bool withMultipliers = false)
    {
      var stats = withBaseStats ? skill.GetBaseStats(Level).GetBaseStatsByType() : new Dictionary<StatType, double>();
      foreach (var stat in skill.GetStats(Level).GetStatsByType(false, true))
        stats[stat.Key] = stat.Value;
      return stats;
    }
  }
}
