/*
 * Turns skill and effect damage events into plain DamageEvents, then resolves each DamageEvent
 * into HP loss. Every handler is an iterator: the events it yields go back to the simulation, and
 * a yielded wait pauses the handler until its ticks pass, it is interrupted, or a terminator ends
 * it. The flow runs from a typed event, to a DamageEvent (dodge, armor or resist, crit), to an
 * ApplyDamageEvent (HP, popups, death, mana). All card state, the per-performer damage totals and
 * the shared random source are read from and written to SimContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Balance;
using static Balance.GameSettings;
using Assets.Sources.Battles.Events;

public class DamageApplier : BattleEventHandler
{
  [SimEventHandler]
  public IEnumerable<BattleEvent> Handle(PhysicalDamageEvent ev)
  {
    // Only the physical channel is set; the value is truncated, so 12.9 deals 12.
    DamageEvent dmgEv = new DamageEvent()
    {
      performerCardId = ev.performerCardId,
      targetCardId = ev.targetCardId,
      phys = (int)ev.value,
      type = DamageType.Skill,
    };
    yield return dmgEv;
  }

  [SimEventHandler]
  public IEnumerable<BattleEvent> Handle(MagicDamageEvent ev)
  {
    DamageEvent dmgEv = new DamageEvent()
    {
      performerCardId = ev.performerCardId,
      targetCardId = ev.targetCardId,
      magic = (int)ev.value,
      type = DamageType.Skill,
    };
    yield return dmgEv;
  }

  [SimEventHandler]
  public IEnumerable<BattleEvent> Handle(CommonDamageEvent ev)
  {
    // Each flag copies the full value into its own channel, so a value of 10 with both flags set
    // gives phys 10 and magic 10, and each is mitigated on its own.
    DamageEvent dmgEv = new DamageEvent()
    {
      performerCardId = ev.performerCardId,
      targetCardId = ev.targetCardId,
      phys = ev.phys ? (int)ev.value : 0,
      magic = ev.magic ? (int)ev.value : 0,
      type = DamageType.Common
    };
    yield return dmgEv;
  }

  [SimEventHandler]
  public IEnumerable<BattleEvent> Handle(SkillDamageEvent ev)
  {
    // Identical to the Common case except for the type, which decides crit eligibility and the
    // popup style later on.
    DamageEvent dmgEv = new DamageEvent()
    {
      performerCardId = ev.performerCardId,
      targetCardId = ev.targetCardId,
      phys = ev.phys ? (int)ev.value : 0,
      magic = ev.magic ? (int)ev.value : 0,
      type = DamageType.Skill
    };
    yield return dmgEv;
  }

  [SimEventHandler]
  public IEnumerable<BattleEvent> Handle(PlagueDamageEvent ev)
  {
    // A target that is already dead gets no hits, and the handler ends at once.
    BattleCard targetCard = SimContext.GetBattleCard(ev.targetCardId);
    if (targetCard.IsDead)
    {
      yield break;
    }

    double dmgValue = ev.value;
    // When the target is on the performer's own side and a second parameter exists, each tick's
    // damage is scaled by values[1].
    if (targetCard.IsAlly(SimContext.GetBattleCard(ev.performerCardId)) && ev.values != null && ev.values.Length > 1)
    {
      dmgValue *= ev.values[1];
    }

    int ticks = ev.ticks;
    // A hit comes before each wait, so the first tick lands at once. With ticks 300 and values[0]
    // converting to 100 ticks, hits land at 0, 100 and 200, and then the loop ends.
    while (ticks > 0)
    {
      if (targetCard.IsDead)
      {
        break;
      }

      DamageEvent dmgEv = new DamageEvent()
      {
        performerCardId = ev.performerCardId,
        targetCardId = ev.targetCardId,
        phys = ev.phys ? (int)dmgValue : 0,
        magic = ev.magic ? (int)dmgValue : 0,
        type = DamageType.Plague
      };
      yield return dmgEv;
      // Without values, the whole duration is one interval.
      int waitTime = ev.values != null && ev.values.Length > 0 ? TickHelpers.SecondsToTicks(ev.values[0]) : ev.ticks;
      BattleWaitEvent wait = Wait(waitTime);
      yield return wait;

      // The time actually waited is subtracted, not the requested waitTime.
      ticks -= wait.ElapsedTicks;
    }
  }

  [SimEventHandler]
  public IEnumerable<BattleEvent> Handle(PhysicalDamageStatDependedEvent ev)
  {
    int bonusDamage = 0;
    // The bonus needs a nonzero values[0], and only then is the performer looked up. With
    // values[0] 0.5, physDamage 40 and value 30, phys becomes 30 + 20 = 50.
    if (ev.values != null && ev.values.Length > 0 && ev.values.Length >= 1 && ev.values[0] != 0)
    {
      BattleCard card = SimContext.GetBattleCard(ev.performerCardId);
      bonusDamage = (int)(ev.values[0] * card.stats.physDamage);
    }

    DamageEvent dmgEv = new DamageEvent()
    {
      performerCardId = ev.performerCardId,
      targetCardId = ev.targetCardId,
      phys = (int)ev.value + bonusDamage,
      type = DamageType.Skill,
    };
    yield return dmgEv;
  }

  [SimEventHandler]
  public IEnumerable<BattleEvent> Handle(MagicDamageStatDependedEvent ev)
  {
    int bonusDamage = 0;
    // Same rule applied to the performer's magicDamage; the bonus is truncated before it is added.
    if (ev.values != null && ev.values.Length > 0 && ev.values.Length >= 1 && ev.values[0] != 0)
    {
      BattleCard card = SimContext.GetBattleCard(ev.performerCardId);
      bonusDamage = (int)(ev.values[0] * card.stats.magicDamage);
    }

    DamageEvent dmgEv = new DamageEvent()
    {
      performerCardId = ev.performerCardId,
      targetCardId = ev.targetCardId,
      magic = (int)ev.value + bonusDamage,
      type = DamageType.Skill,
    };
    yield return dmgEv;
  }

  [SimEventHandler]
  public IEnumerable<BattleEvent> Handle(DamageUndeadEvent ev)
  {
    // The Undead tag is checked before the delay, not after it. A target without the tag yields
    // nothing.
    BattleCard target = SimContext.GetBattleCard(ev.targetCardId);

    if (target.cardInstance.card.tags.Contains(CardTag.Undead))
    {
      // The Holy hit lands only after ev.ticks have passed, and it is always pure magic.
      yield return Wait(ev.ticks);

      DamageEvent dmgEv = new DamageEvent()
      {
        performerCardId = ev.performerCardId,
        targetCardId = ev.targetCardId,
        phys = 0,
        magic = (int)ev.value,
        type = DamageType.Holy,
      };
      yield return dmgEv;
    }
  }

  [SimEventHandler]
  public IEnumerable<BattleEvent> Handle(AoeDamageEvent ev)
  {
    // The centre of the area is the performer's card when playerFieldRelative is set, and
    // otherwise the card with the target id.
    BattleCard performerCard = SimContext.playerFieldRelative ?
      SimContext.GetBattleCard(ev.performerCardId) :
      SimContext.GetBattleCard(ev.targetCardId);

    // Every reachable card in the detection area takes the same value; an empty list yields no
    // damage.
    List<BattleCard> targets = BattleHelper.collectReachableAoETargets(SimContext, performerCard, ev.detectionArea);
    foreach (BattleCard target in targets)
    {
      DamageEvent dmgEv = new DamageEvent()
      {
        performerCardId = ev.performerCardId,
        targetCardId = target.id,
        phys = ev.phys ? (int)ev.value : 0,
        magic = ev.magic ? (int)ev.value : 0,
        type = DamageType.AOE,
      };
      yield return dmgEv;
    }
  }

  [SimEventHandler]
  public IEnumerable<BattleEvent> Handle(ExplosionDamageEvent ev)
  {
    BattleCard performerCard = SimContext.playerFieldRelative ?
      SimContext.GetBattleCard(ev.performerCardId) :
      SimContext.GetBattleCard(ev.targetCardId);

    List<BattleCard> targets = BattleHelper.collectReachableAoETargets(SimContext, performerCard, ev.detectionArea);
    foreach (BattleCard target in targets)
    {
      // Unless appliesAtAll is set, only the named target is hit, and only if it is among the
      // collected cards; every other card maps to CardId.none and is skipped.
      DamageEvent dmgEv = new DamageEvent()
      {
        performerCardId = ev.performerCardId,
        targetCardId = (ev.appliesAtAll || ev.targetCardId == target.id) ? target.id : CardId.none,
        phys = ev.phys ? (int)ev.value : 0,
        magic = ev.magic ? (int)ev.value : 0,
        type = DamageType.AOE,
      };
      if (dmgEv.targetCardId != CardId.none)
        yield return dmgEv;
    }
  }

  [SimEventHandler]
  public IEnumerable<BattleEvent> Handle(TripleDamageEvent ev)
  {
    // Three full hits, each carrying a mana modifier of one third, so together they feed the
    // target about as much mana as one hit would. The wait follows every hit, the last one too, so
    // the handler runs for about 3 × ev.ticks.
    for (int i = 0; i < 3; i++)
    {
      DamageEvent dmgEv = new DamageEvent()
      {
        performerCardId = ev.performerCardId,
        targetCardId = ev.targetCardId,
        phys = ev.phys ? (int)(ev.value) : 0,
        magic = ev.magic ? (int)(ev.value) : 0,
        type = DamageType.Skill,
        manaCollectModifier = (double)1 / 3
      };
      yield return dmgEv;
      yield return Wait(ev.ticks);
    }
  }

  [SimEventHandler]
  public IEnumerable<BattleEvent> Handle(MultipleDamageEvent ev)
  {
    // One hit per entry in values, and values[i] is the delay in seconds after hit i. With values
    // {0.5, 0.5} there are two hits, each with a mana modifier of 0.5. An empty array yields
    // nothing.
    for (int i = 0; i < ev.values.Length; i++)
    {
      DamageEvent dmgEv = new DamageEvent()
      {
        performerCardId = ev.performerCardId,
        targetCardId = ev.targetCardId,
        phys = ev.phys ? (int)(ev.value) : 0,
        magic = ev.magic ? (int)(ev.value) : 0,
        type = DamageType.Common,
        manaCollectModifier = (double)1 / ev.values.Length
      };
      yield return dmgEv;
      yield return Wait(TickHelpers.SecondsToTicks(ev.values[i]));
    }
  }

  [SimEventHandler]
  public IEnumerable<BattleEvent> Handle(MultipleSkillDamageEvent ev)
  {
    // Same as the Common version but typed Skill, so hits can crit under the Skill rules.
    for (int i = 0; i < ev.values.Length; i++)
    {
      DamageEvent dmgEv = new DamageEvent()
      {
        performerCardId = ev.performerCardId,
        targetCardId = ev.targetCardId,
        phys = ev.phys ? (int)(ev.value) : 0,
        magic = ev.magic ? (int)(ev.value) : 0,
        type = DamageType.Skill,
        manaCollectModifier = (double)1 / ev.values.Length
      };
      yield return dmgEv;
      yield return Wait(TickHelpers.SecondsToTicks(ev.values[i]));
    }
  }

  [SimEventHandler]
  public IEnumerable<BattleEvent> Handle(BonusDamageEvent ev)
  {
    // The target is looked up once, and its IsDead state is checked again on every loop pass.
    BattleCard targetCard = SimContext.GetBattleCard(ev.targetCardId);
    int ticks = ev.ticks;

    while (ticks > 0)
    {
      if (targetCard.IsDead)
      {
        yield break;
      }
      // Each wait lasts the time left. A Common hit on the target ends the wait early and
      // triggers a Cursed bonus hit after a fixed delay. The target's death ends the handler.
      BattleWaitEvent wait = Wait(ticks);
      wait.AddHandlerTerminator<DeathEvent>((evc) => evc.targetCardId == ev.targetCardId);
      wait.AddWaitInterruptor<DamageEvent>((evc) =>
        evc.type == DamageType.Common &&
        evc.targetCardId == ev.targetCardId);
      yield return wait;
      // The remaining time is reduced by the time waited, so an uninterrupted wait ends the effect.
      ticks = (ticks - wait.ElapsedTicks).ClampToZero();
      if (wait.IsInterrupted)
      {
        // The delay comes from battleSettings. The bonus hit is typed Cursed, not Common, so it
        // never interrupts this wait, and Cursed is not a crit-eligible type.
        yield return Wait(B.battleSettings.additionalDamageDelayTicks);
        DamageEvent dmgEv = new DamageEvent()
        {
          performerCardId = ev.performerCardId,
          targetCardId = ev.targetCardId,
          phys = ev.phys ? (int)(ev.value) : 0,
          magic = ev.magic ? (int)(ev.value) : 0,
          type = DamageType.Cursed,
        };
        yield return dmgEv;
      }
    }
  }

  [SimEventHandler]
  public IEnumerable<BattleEvent> Handle(AttackByGhostEvent ev)
  {
    BattleCard targetCard = SimContext.GetBattleCard(ev.targetCardId);
    if (targetCard.IsDead)
    {
      yield break;
    }
    // The line is captured once, so the later check compares with the starting line, not with the
    // line of the previous hit.
    int lastTargetLine = targetCard.battleFieldPosition.line;

    int ticks = ev.ticks;
    // values[0] sets the number of hits. The first wait is ev.ticks long, and each later one is
    // ev.ticks × 2 minus the time the previous wait took; with ev.ticks 50 and a full 50-tick
    // wait, the next wait is also 50.
    for (int i = 0; i < ev.values[0]; i++)
    {
      BattleWaitEvent wait = new BattleWaitEvent()
      {
        WaitTicks = ticks
      };
      wait.AddHandlerTerminator<DeathEvent>((evc) => evc.targetCardId == ev.targetCardId);
      // The end of the fight stops the handler whatever the event holds.
      wait.AddHandlerTerminator<FightFinishEvent>((evc) => true);
      yield return wait;

      // A target that has moved off its starting line takes no further hits.
      if (lastTargetLine != targetCard.battleFieldPosition.line)
      {
        break;
      }

      DamageEvent dmgEv = new DamageEvent()
      {
        performerCardId = ev.performerCardId,
        targetCardId = ev.targetCardId,
        phys = ev.phys ? (int)(ev.value) : 0,
        magic = ev.magic ? (int)(ev.value) : 0,
        type = DamageType.Skill,
        manaCollectModifier = 1 / ev.values[0]
      };
      yield return dmgEv;
      ticks = ev.ticks * 2 - wait.ElapsedTicks;
    }
  }

  [SimEventHandler]
  public IEnumerable<BattleEvent> Handle(BurnDamageEvent ev)
  {
    BattleCard targetCard = SimContext.GetBattleCard(ev.targetCardId);
    if (targetCard.IsDead)
    {
      yield break;
    }
    // The animation is sent once for the whole ev.ticks span, before any damage.
    BurnAnimationEvent burnAnimEv = new BurnAnimationEvent()
    {
      performerCardId = ev.performerCardId,
      targetCardId = ev.targetCardId,
      ticks = ev.ticks
    };
    yield return burnAnimEv;

    int ticks = ev.ticks;
    int lastBattlefieldLine = targetCard.battleFieldPosition.line;
    while (ticks > 0)
    {
      // Unlike Plague, each period waits first and hits afterwards, so no damage lands at the
      // moment the burn starts.
      BattleWaitEvent wait = new BattleWaitEvent()
      {
        WaitTicks = TickHelpers.SecondsToTicks(ev.values[0]),
      };
      wait.AddHandlerTerminator<DeathEvent>((evc) => evc.targetCardId == ev.targetCardId);
      wait.AddHandlerTerminator<FightFinishEvent>((evc) => true);
      yield return wait;

      if (ev.values.Length > 1 &&
        Mathf.Abs(lastBattlefieldLine - targetCard.battleFieldPosition.line) > ev.values[1])
      {
        // Prevent damage when card beyond bounds defined by params[1]
        break;
      }

      int damage = (int)ev.value;
      DamageEvent dmgEv = new DamageEvent()
      {
        performerCardId = ev.performerCardId,
        targetCardId = ev.targetCardId,
        phys = ev.phys ? damage : 0,
        magic = ev.magic ? damage : 0,
        type = DamageType.Skill,
      };
      yield return dmgEv;
      ticks = (ticks - wait.ElapsedTicks).ClampToZero();
    }
  }

  [SimEventHandler]
  public IEnumerable<BattleEvent> Handle(HealthDependentDamageEvent ev)
  {
    BattleCard card = SimContext.GetBattleCard(ev.targetCardId);
    double healthPersent = card.stats.hpPercent;
    // This blends values[0] at full health with values[1] at zero health. With values {100, 300}
    // and hpPercent 0.25, that is 25 + 225 = 250.
    double damage = ev.values[0] * healthPersent + (1 - healthPersent) * ev.values[1];

    DamageEvent dmgEv = new DamageEvent()
    {
      performerCardId = ev.performerCardId,
      targetCardId = ev.targetCardId,
      phys = ev.phys ? (int)damage : 0,
      magic = ev.magic ? (int)damage : 0,
      type = DamageType.Skill,
    };
    yield return dmgEv;
  }

  [SimEventHandler]
  public IEnumerable<BattleEvent> Handle(AccurateShotEvent ev)
  {
    // Damage is computed from the shooter's stats, and the whole of its magic damage is added as
    // magic.
    BattleCard card = SimContext.GetBattleCard(ev.performerCardId);
    double intelligence = card.stats.primary.intelligence;
    // With value 2, intelligence 15 and physDamage 40, phys is 70.
    int damage = (int)(ev.value * intelligence + card.stats.physDamage);

    DamageEvent dmgEv = new DamageEvent()
    {
      performerCardId = ev.performerCardId,
      targetCardId = ev.targetCardId,
      phys = damage,
      magic = (int)card.stats.magicDamage,
      type = DamageType.Common,
    };
    yield return dmgEv;
  }

  /// <summary>
  /// Returns 0 without a crit when the target ignores physical damage or the event carries none.
  /// </summary>
  private int PhysicalDamage(DamageEvent ev, BattleCard performerCard, BattleCard targetCard, out bool crit)
  {
    if (targetCard.IsIngorePhysDamage || ev.phys == 0)
    {
      crit = false;
      return 0;
    }
    // The target's armor minus the performer's penetration goes through armorFormula with both
    // levels, then is clamped to [0, maxPenetration]. The result is used as a multiplier on the
    // damage.
    double armor = targetCard.stats.physArmor - performerCard.stats.physPenetraion;
    armor = B.cardSettings.armorFormula.Get(armor, targetCard.cardInstance.Level, performerCard.cardInstance.Level);
    armor = MathfExt.Clamp(armor, 0d, B.cardSettings.maxPenetration);
    // Vampirism damage skips armor entirely with a factor of 1.
    if (ev.type == DamageType.Vampirism)
    {
      armor = 1.0f;
    }
    double critDamageMultiplier = 1.0f;
    double addPhysValue = 0f;
    // Only Common, Skill, AOE and Holy damage can crit or gain additionalDamage. Other types
    // consume no random draw here, so changing this list shifts every later roll of
    // SimContext.random.
    if (ev.type == DamageType.Common || ev.type == DamageType.Skill || ev.type == DamageType.AOE || ev.type == DamageType.Holy)
    {
      // levelDelta is clamped to ±(critMaxLevelDelta − 1), so the first factor of the divisor
      // stays at least 1. With critMaxLevelDelta 5, target level 7, performer level 5 and
      // physCritRate 4.2, the chance is 4.2 / ((5 − 2) × 7) = 0.2.
      var levelDelta = Mathf.Clamp(targetCard.cardInstance.Level - performerCard.cardInstance.Level, -(B.cardSettings.critMaxLevelDelta - 1), B.cardSettings.critMaxLevelDelta - 1);
      var maxCardLevel = Mathf.Max(performerCard.cardInstance.Level, targetCard.cardInstance.Level);
      // Modifiers are looked up per target id, so the same performer can have a different bonus
      // and crit scaling against each target.
      BattleCard.DamageModifier damageModifier = performerCard.PhysDamageModifier[targetCard.id];
      addPhysValue = damageModifier.additionalDamage;
      double critChance = performerCard.stats.physCritRate * damageModifier.critRateMultiplier / ((B.cardSettings.critMaxLevelDelta - levelDelta) * maxCardLevel);
      if (SimContext.random.NextDouble() <= critChance)
      {
        critDamageMultiplier = B.cardSettings.physCritDamage * damageModifier.critDamageMultiplier;
        crit = true;
      }
      else
      {
        crit = false;
      }
    }
    else
    {
      crit = false;
    }
    // The bonus is added before the crit and armor factors, so both of them scale it too.
    return (int)((ev.phys + addPhysValue) * critDamageMultiplier * armor);
  }

  /// <summary>
  /// Mirrors PhysicalDamage using magic resist and penetration, with its own random draw.
  /// </summary>
  private int MagicDamage(DamageEvent ev, BattleCard performerCard, BattleCard targetCard, out bool crit)
  {
    if (targetCard.IsIngoreMagicDamage || ev.magic == 0)
    {
      crit = false;
      return 0;
    }
    double magicResist = targetCard.stats.magicResist - performerCard.stats.magicPenetraion;
    magicResist = B.cardSettings.armorFormula.Get(magicResist, targetCard.cardInstance.Level, performerCard.cardInstance.Level);
    magicResist = MathfExt.Clamp(magicResist, 0d, B.cardSettings.maxPenetration);
    if (ev.type == DamageType.Vampirism)
    {
      magicResist = 1.0f;
    }
    double critDamageMultiplier = 1.0f;
    double addMagicValue = 0f;
    if (ev.type == DamageType.Common || ev.type == DamageType.Skill || ev.type == DamageType.AOE || ev.type == DamageType.Holy)
    {
      var levelDelta = Mathf.Clamp(targetCard.cardInstance.Level - performerCard.cardInstance.Level, -(B.cardSettings.critMaxLevelDelta - 1), B.cardSettings.critMaxLevelDelta - 1);
      var maxCardLevel = Mathf.Max(performerCard.cardInstance.Level, targetCard.cardInstance.Level);
      BattleCard.DamageModifier damageModifier = performerCard.MagicDamageModifier[targetCard.id];
      addMagicValue = damageModifier.additionalDamage;
      double critChance = performerCard.stats.magicCritRate * damageModifier.critRateMultiplier / ((B.cardSettings.critMaxLevelDelta - levelDelta) * maxCardLevel);
      if (SimContext.random.NextDouble() <= critChance)
      {
        // Unlike the physical crit, the performer's magicCritMultExt is added to the base before
        // the modifier multiplies the sum.
        critDamageMultiplier = B.cardSettings.magicCritDamage + performerCard.stats.magicCritMultExt;
        critDamageMultiplier *= damageModifier.critDamageMultiplier;
        crit = true;
      }
      else
      {
        crit = false;
      }
    }
    else
    {
      crit = false;
    }
    return (int)((ev.magic + addMagicValue) * critDamageMultiplier * magicResist);
  }

  [SimEventHandler]
  public IEnumerable<BattleEvent> Handle(DamageEvent ev)
  {
    BattleCard targetCard = SimContext.GetBattleCard(ev.targetCardId);

    // Unreachable targets and targets that ignore damage produce nothing, not even a miss popup.
    if (targetCard.IsReachable && !targetCard.IgnoreDamage)
    {
      // The dodge roll comes first; a miss shows a popup and sends no ApplyDamageEvent.
      if (SimContext.random.NextDouble() <= targetCard.stats.dodgePercent)
      {
        yield return new ShowPopupTextEvent()
        {
          targetCardId = ev.targetCardId,
          text = LC.T("battle_miss"),
          textType = VisualSettings.BattleTextType.Miss
        };
        yield break;
      }
      BattleCard performerCard = SimContext.GetBattleCard(ev.performerCardId);
      bool physCrit = false, magicCrit = false;
      int currentPhyc = 0, currentMagic = 0;
      // For IsHPDamageCount targets, each nonzero channel deals exactly 1 with no mitigation or
      // crit, so a hit with both channels costs 2 HP.
      if (!targetCard.IsHPDamageCount)
      {
        // Physical is rolled before magic, and that fixes the order of the random draws.
        currentPhyc = PhysicalDamage(ev, performerCard, targetCard, out physCrit);
        currentMagic = MagicDamage(ev, performerCard, targetCard, out magicCrit);
      }
      else
      {
        currentPhyc = ev.phys > 0 ? 1 : 0;
        currentMagic = ev.magic > 0 ? 1 : 0;
      }
      // The original event travels along as origin so that later steps keep its performer, type
      // and mana modifier.
      yield return new ApplyDamageEvent() {
        origin = ev, phys = currentPhyc, magic = currentMagic, physCrit = physCrit, magicCrit = magicCrit
      };
    }
  }

  [SimEventHandler]
  public IEnumerable<BattleEvent> Handle(ApplyDamageEvent ev)
  {
    BattleCard targetCard = SimContext.GetBattleCard(ev.origin.targetCardId);

    // The target is checked again here, before any HP changes.
    if (targetCard.IsReachable && !targetCard.IgnoreDamage)
    {
      int currentDamage = ev.phys + ev.magic;
      bool crit = ev.physCrit || ev.magicCrit;
      // Immunity popup displazed when we trying to deal damage to immune card
      if (currentDamage <= 0)
      {
        yield return new ShowPopupTextEvent()
        {
          targetCardId = ev.origin.targetCardId,
          text = LC.T("battle_immune"),
          textType = VisualSettings.BattleTextType.Immune
        };
        yield break;
      }

      yield return new ShowPopupTextEvent()
      {
        targetCardId = ev.origin.targetCardId,
        text = $"-{currentDamage.ToString()}",
        value = currentDamage,
        textType = crit ? VisualSettings.BattleTextType.CriticalDamage : ev.origin.type.TextType()
      };

      // The counter-attack trigger fires before the HP is lowered.
      targetCard.OnTrigger(SkillCastTrigger.OnCounterAttack, SimContext, ev.origin.performerCardId, ev);

      // The percent is captured before the damage so that the mana pack can be chosen from the
      // drop.
      double prevPercent = targetCard.stats.hpPercent;
      int prevHp = targetCard.stats.hp - currentDamage;

      // HP floors at zero, but the total recorded below is the unclamped damage: 50 damage on 30
      // HP leaves 0 HP and adds 50 to the performer's total.
      targetCard.stats.hp = prevHp.ClampToZero();
      yield return new UpdateHpEvent() {
        cardId = ev.origin.targetCardId,
        newHp = targetCard.stats.hp,
        percent = targetCard.stats.hpPercent,
      };

      if (!SimContext.appliedDamage.ContainsKey(ev.origin.performerCardId))
      {
        SimContext.appliedDamage[ev.origin.performerCardId] = currentDamage;
      }
      else
      {
        SimContext.appliedDamage[ev.origin.performerCardId] += currentDamage;
      }

      yield return new OnRecieveDamageEvent
      {
        performerCardId = ev.origin.performerCardId,
        targetCardId = ev.origin.targetCardId,
        magic = ev.magic,
        phys = ev.phys,
        type = ev.origin.type,
        crit = crit
      };

      // The death event is followed by a kill reward for the killer only when neither card is of
      // the Creature type.
      if (targetCard.IsDead)
      {
        yield return new DeathEvent()
        {
          performerCardId = ev.origin.performerCardId,
          targetCardId = ev.origin.targetCardId,
          damageType = ev.origin.type
        };

        BattleCard killerCard = SimContext.GetBattleCard(ev.origin.performerCardId);
        if ((targetCard.cardInstance.card.detail.type != CardViewDetail.Type.Creature) &&
            (killerCard.cardInstance.card.detail.type != CardViewDetail.Type.Creature))
        {
          yield return new ShowPopupTextEvent()
          {
            targetCardId = ev.origin.performerCardId,
            text = LC.T("battle_killing_reward", B.cardSettings.killManaPack),
            textType = VisualSettings.BattleTextType.KillingReward
          };

          yield return new CollectManaEvent()
          {
            cardId = ev.origin.performerCardId,
            amount = B.cardSettings.killManaPack
          };
        }
      }
      else if (SimContext.random.NextDouble() < targetCard.stats.interruptProbabilty)
      {
        yield return new InterruptAttackEvent() { cardId = ev.origin.targetCardId };
      }
      // A modifier of 0 stands for a full share. The mana below goes to the target even when it
      // has just died.
      double modifier = ev.origin.manaCollectModifier != 0 ? ev.origin.manaCollectModifier : 1;
      // The pack depends on the share of HP lost. With a percent of 0.8 before and 0.5 after, a
      // drop of 0.3 above a threshold of 0.2 earns the big pack, scaled by the modifier and the
      // target's bigDamage coefficient.
      if (prevPercent - targetCard.stats.hpPercent > B.cardSettings.damagePercentThresholdForRecieveBigManaPack)
      {
        yield return new CollectManaEvent() {
          cardId = ev.origin.targetCardId,
          amount = B.cardSettings.bigDamageManaPack * modifier * targetCard.manaRateCoefs.bigDamage
        };
      }
      else
      {
        yield return new CollectManaEvent() {
          cardId = ev.origin.targetCardId,
          amount = B.cardSettings.smallDamageManaPack * modifier * targetCard.manaRateCoefs.smallDamage
        };
      }
    }
  }

}
