using System;
using System.Collections.Generic;
using Balance;

namespace NetworkProtocol.Cards
{
  /// <summary>
  /// A hero owned by a player or generated for a battle. The stats below are worked out from the
  /// balance card and the instance's level, stars, rarity, equipment and stat-modifier skills.
  /// </summary>
  public partial class CardInstance
  {
    [NonSerialized] private bool statsReady;
    [NonSerialized] private BaseStats _primaryStats;
    [NonSerialized] private BaseStats _primaryBonusStats;
    [NonSerialized] private Stats _statsMain;
    [NonSerialized] private Stats _bonus;
    [NonSerialized] private Stats _stats;

    /// <summary>
    /// A new hero at the given level with the card's base stars, rarity 0 and one skill per card
    /// skill; a skill is learned (level 1) when rarity 0 already unlocks its slot.
    /// </summary>
    public CardInstance(int networkId, Balance.Card card, int level = 1)
    {
      NetworkId = networkId;
      CardRef = card;
      Level = level;
      Exp = 0;
      Stars = card.baseStars;
      Rarity = 0;
      Skills = new List<SkillInstance>();
      for (int i = 0; i < card.skills.Count; i++)
      {
        var unlocked = i < B.cardSettings.unlockSkillAtRarity.Length && Rarity >= B.cardSettings.unlockSkillAtRarity[i];
        Skills.Add(new SkillInstance { SkillRef = card.skills[i], Level = unlocked ? 1 : 0 });
      }
      UpdateStats();
    }

    public Balance.Card card
    {
      get { return CardRef == null ? null : CardRef.obj as Balance.Card; }
    }

    public CardViewDetail detail
    {
      get { return card.detail; }
    }

    /// <summary>
    /// Equipment the hero needs for its current rarity; null past the card's table.
    /// </summary>
    public CardEquipments requiredEquipment
    {
      get
      {
        var table = card.eqipment;
        return table != null && Rarity >= 0 && Rarity < table.Length ? table[Rarity] : null;
      }
    }

    /// <summary>
    /// Experience that fills the bar of the current level.
    /// </summary>
    public int requiredExperience
    {
      get { return B.cardSettings.experienceCurve.GetMaxExperienceAtLevel(Level); }
    }

    /// <summary>
    /// The hero can rise in rarity once every slot of its required equipment is filled.
    /// </summary>
    public bool canImproved
    {
      get
      {
        var required = requiredEquipment;
        if (required == null || required.items == null || Equipment == null)
          return false;
        for (int i = 0; i < required.items.Length; i++)
          if (!IsWearingEquipmentItem(required.items[i], i))
            return false;
        return true;
      }
    }

    public BaseStats primaryStats { get { EnsureStats(); return _primaryStats; } }
    public BaseStats primaryBonusStats { get { EnsureStats(); return _primaryBonusStats; } }
    public Stats statsMain { get { EnsureStats(); return _statsMain; } }
    public Stats bonus { get { EnsureStats(); return _bonus; } }
    public Stats stats { get { EnsureStats(); return _stats; } }

    private void EnsureStats()
    {
      if (!statsReady)
        UpdateStats();
    }

    /// <summary>
    /// Primary stats grow with level from the card's table for the current stars; equipment
    /// (with its enchant bonus per enhance level) and learned stat-modifier skills add bonuses;
    /// the card turns the primary stats into battle stats for the rarity. A fresh hero is at
    /// full hp.
    /// </summary>
    public void UpdateStats()
    {
      var c = card;
      _primaryStats = c.baseStats[Stars - 1] * Level;
      _primaryBonusStats = new BaseStats();
      _bonus = new Stats();
      if (Equipment != null)
      {
        foreach (var e in Equipment)
        {
          var it = e.item;
          _primaryBonusStats = _primaryBonusStats + it.primaryStatsBonus + it.primaryStatsBonusEnchant * e.EnhanceLevel;
          _bonus = _bonus + it.otherStatsBonus + it.otherStatsBonusEnchant * e.EnhanceLevel;
        }
      }
      if (Skills != null)
      {
        for (int i = 0; i < Skills.Count; i++)
        {
          var s = Skills[i];
          s.id = i;
          if (s.Level == 0 || s.skill.trigger != SkillCastTrigger.StatModifier)
            continue;
          _primaryBonusStats = _primaryBonusStats + s.skill.GetBaseStats(s.Level);
          _bonus = _bonus + s.skill.GetStats(s.Level);
        }
      }
      _statsMain = c.GetStats(_primaryStats + _primaryBonusStats, Rarity);
      var total = _statsMain + _bonus;
      total.hp = total.maxHp;
      _stats = total;
      statsReady = true;
    }

    /// <summary>
    /// Experience gained since the hero had the given experience and level, counting the bars of
    /// the levels passed in between.
    /// </summary>
    public int GetExpirienceDelta(int exp, int level)
    {
      var delta = Exp - exp;
      for (int l = level; l < Level; l++)
        delta += B.cardSettings.experienceCurve.GetMaxExperienceAtLevel(l);
      return delta;
    }

    public int GetSkillIndex(string skillName)
    {
      return Skills.FindIndex(s => s.skill.name == skillName);
    }

    public EquipmentInstance GetEquipmentInstance(EquipmentItem item, int position)
    {
      return Equipment == null ? null : Equipment.Find(e => e.item == item && e.Position == position);
    }

    public bool IsWearingEquipmentItem(EquipmentItem item, int position)
    {
      return GetEquipmentInstance(item, position) != null;
    }

    /// <summary>
    /// True when the item sits in every slot where the required equipment lists it.
    /// </summary>
    public bool IsWearingAllOfEquipmentItem(EquipmentItem item)
    {
      var required = requiredEquipment;
      var wearing = Equipment == null ? 0 : Equipment.FindAll(e => e.item == item).Count;
      return required != null && wearing >= required.GetItemCount(item);
    }

    /// <summary>
    /// Order of hero lists: higher level first, then more stars, higher rarity, then network id.
    /// </summary>
    public static int Sort(CardInstance x, CardInstance y)
    {
      if (x.Level != y.Level) return y.Level - x.Level;
      if (x.Stars != y.Stars) return y.Stars - x.Stars;
      if (x.Rarity != y.Rarity) return y.Rarity - x.Rarity;
      return x.NetworkId - y.NetworkId;
    }
  }
}
