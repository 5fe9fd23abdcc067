/*
 * Applies timed stat buffs to a battle card. Each typed stat-change event goes to one of two
 * paths. HandleAbs adds a flat amount to the stat, and HandleMult multiplies the stat by a factor.
 * Each path changes the stat, yields a wait of the event's tick count, and then reverses the
 * change. Because every handler is an iterator, the reversal runs only when the consumer resumes
 * enumeration past the yielded wait event. Armor and magic-resist events first yield an armored or
 * unarmored popup, and CommonStatBuff picks a path from its own flag.
 */
using UnityEngine;

public class StatBuffApplier : BattleEventHandler {
	/// <summary>
	/// This handler and every other flat-amount handler below, apart from the two armor-type ones,
	/// pass the event unchanged to HandleAbs.
	/// </summary>
	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(AgilityAbsChangeEvent ev) {
		return HandleAbs(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(StrengthAbsChangeEvent ev) {
		return HandleAbs(ev);
	}
		
	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(IntelligenceAbsChangeEvent ev) {
		return HandleAbs(ev);
	}
		
	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(AttackSpeedAbsChangeEvent ev) {
		return HandleAbs(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(HpAbsChangeEvent ev) {
		return HandleAbs(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(AccuracyAbsChangeEvent ev) {
		return HandleAbs(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(DodgeAbsChangeEvent ev) {
		return HandleAbs(ev);
	}
		
	/// <summary>
	/// For a flat change the popup splits at zero: a value of 5 shows Armored, while 0 or -5 shows
	/// Unarmored.
	/// </summary>
	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(PhysArmorAbsChangeEvent ev) {
		var popupUp = new ShowPopupTextEvent();
		popupUp.targetCardId = ev.targetCardId;
		popupUp.textType = ev.value > 0 ? Balance.GameSettings.VisualSettings.BattleTextType.Armored : Balance.GameSettings.VisualSettings.BattleTextType.Unarmored;
		popupUp.text = ev.value > 0 ? LC.T("battle_armored") : LC.T("battle_unarmored");
		// The popup is yielded before HandleAbs checks reachability, so it still appears when the
		// target is unreachable and the stat is left unchanged.
		yield return popupUp;

		// Forwarding each inner event, including the wait, keeps the later undo step inside this
		// iterator; stopping enumeration early would leave the buff applied.
		foreach (var e in HandleAbs(ev)) {
			yield return e;
		}
	}

	/// <summary>
	/// Same as the armor handler, using the same armored and unarmored texts for magic resist.
	/// </summary>
	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(MagicResistAbsChangeEvent ev) {
		var popupUp = new ShowPopupTextEvent();
		popupUp.targetCardId = ev.targetCardId;
		popupUp.textType = ev.value > 0 ? Balance.GameSettings.VisualSettings.BattleTextType.Armored : Balance.GameSettings.VisualSettings.BattleTextType.Unarmored;
		popupUp.text = ev.value > 0 ? LC.T("battle_armored") : LC.T("battle_unarmored");
		yield return popupUp;

		foreach (var e in HandleAbs(ev)) {
			yield return e;
		}
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(PhysCritRateAbsChangeEvent ev) {
		return HandleAbs(ev);
	}
		
	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(MagicCritRateAbsChangeEvent ev) {
		return HandleAbs(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(MagicCritMultExtAbsChangeEvent ev) {
		return HandleAbs(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(PhysDamageAbsChangeEvent ev) {
		return HandleAbs(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(PhysDamageAbsChangeWithoutAnimationEvent ev) {
		return HandleAbs(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(MagicDamageAbsChangeEvent ev) {
		return HandleAbs(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(HpRegenerationAbsChangeEvent ev) {
		return HandleAbs(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(ManaRenegerationAbsChangeEvent ev) {
		return HandleAbs(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(VampirismAbsChangeEvent ev) {
		return HandleAbs(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(HealthBuffAbsChangeEvent ev) {
		return HandleAbs(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(MaxHpAbsChangeEvent ev) {
		return HandleAbs(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(PhysPenetraionAbsChangeEvent ev) {
		return HandleAbs(ev);
    }

    [SimEventHandler]
    public System.Collections.Generic.IEnumerable<BattleEvent> Handle(MagicPenetraionAbsChangeEvent ev) {
        return HandleAbs(ev);
    }

    /// <summary>
    /// Each multiplier handler forwards to HandleMult, apart from the armor and magic-resist
    /// handlers, which add a popup first.
    /// </summary>
    [SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(AgilityMultChangeEvent ev) {
		return HandleMult(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(StrengthMultChangeEvent ev) {
		return HandleMult(ev);
	}
		
	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(IntelligenceMultChangeEvent ev) {
		return HandleMult(ev);
	}
		
	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(AttackSpeedMultChangeEvent ev) {
		return HandleMult(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(AttackSpeedMultChangeWithoutAnimationEvent ev) {
		return HandleMult(ev);
    }

    [SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(HpMultChangeEvent ev) {
		return HandleMult(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(AccuracyMultChangeEvent ev) {
		return HandleMult(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(DodgeMultChangeEvent ev) {
		return HandleMult(ev);
	}
		
	/// <summary>
	/// For a multiplier the popup splits at 1 rather than 0: a factor of 1.2 shows Armored, while
	/// 0.8 or exactly 1 shows Unarmored.
	/// </summary>
	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(PhysArmorMultChangeEvent ev) {
		var popupUp = new ShowPopupTextEvent();
		popupUp.targetCardId = ev.targetCardId;
		popupUp.textType = ev.value > 1 ? Balance.GameSettings.VisualSettings.BattleTextType.Armored : Balance.GameSettings.VisualSettings.BattleTextType.Unarmored;
		popupUp.text = ev.value > 1 ? LC.T("battle_armored") : LC.T("battle_unarmored");
		yield return popupUp;

		foreach (var e in HandleMult(ev)) {
			yield return e;
		}
	}

	/// <summary>
	/// Mirrors the multiplicative armor handler for magic resist, with the same threshold of 1.
	/// </summary>
	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(MagicResistMultChangeEvent ev) {
		var popupUp = new ShowPopupTextEvent();
		popupUp.targetCardId = ev.targetCardId;
		popupUp.textType = ev.value > 1 ? Balance.GameSettings.VisualSettings.BattleTextType.Armored : Balance.GameSettings.VisualSettings.BattleTextType.Unarmored;
		popupUp.text = ev.value > 1 ? LC.T("battle_armored") : LC.T("battle_unarmored");
		yield return popupUp;

		foreach (var e in HandleMult(ev)) {
			yield return e;
		}
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(PhysCritRateMultChangeEvent ev) {
		return HandleMult(ev);
	}
		
	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(MagicCritRateMultChangeEvent ev) {
		return HandleMult(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(PhysDamageMultChangeEvent ev) {
		return HandleMult(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(MagicDamageMultChangeEvent ev) {
		return HandleMult(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(HpRegenerationMultChangeEvent ev) {
		return HandleMult(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(ManaRenegerationMultChangeEvent ev) {
		return HandleMult(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(VampirismMultChangeEvent ev) {
		return HandleMult(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(HealthBuffMultChangeEvent ev) {
		return HandleMult(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(MaxHpMultChangeEvent ev) {
		return HandleMult(ev);
	}

	[SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(PhysPenetraionMultChangeEvent ev) {
		return HandleMult(ev);
	}

    [SimEventHandler]
    public System.Collections.Generic.IEnumerable<BattleEvent> Handle(MagicPenetraionMultChangeEvent ev) {
        return HandleMult(ev);
    }

    /// <summary>
    /// The mult flag decides how value is read: true treats it as a factor such as 1.5, and false
    /// treats it as an amount to add.
    /// </summary>
    [SimEventHandler]
	public System.Collections.Generic.IEnumerable<BattleEvent> Handle(CommonStatBuff ev) {
		if (ev.mult) {
			return HandleMult(ev);
		} else {
			return HandleAbs(ev);
		}
	}

	/// <summary>
	/// Flat path, for example with a value of 10. AddStat(type, 10) runs now, the wait is yielded,
	/// and AddStat(type, -10) runs on resume. Several buffs on one stat each remove only their own
	/// amount, in any order.
	/// </summary>
	System.Collections.Generic.IEnumerable<BattleEvent> HandleAbs(IStatBuff ev) {
		BattleCard targetCard = SimContext.GetBattleCard(ev.targetCardId);
		// The check comes before any change, so an unreachable card gets neither the apply nor the
		// undo.
		if (!targetCard.IsReachable) {
			yield break;
		}
		targetCard.stats.AddStat(ev.type, ev.value);
		// The waiter is built with the target card and yielded as-is. Everything after the yield
		// is deferred until enumeration resumes.
		var waiter = Wait(ev.ticks, targetCard);
		yield return waiter;
		targetCard.stats.AddStat(ev.type, -ev.value);
	}

	/// <summary>
	/// Multiplicative path, for example with a factor of 1.5. The stat is multiplied by 1.5, and
	/// after the wait it is multiplied by 1/1.5, about 0.667, to restore it. The restore relies on
	/// value being nonzero.
	/// </summary>
	System.Collections.Generic.IEnumerable<BattleEvent> HandleMult(IStatBuff ev) {
		BattleCard targetCard = SimContext.GetBattleCard(ev.targetCardId);
		if (!targetCard.IsReachable) {
			yield break;
		}
		targetCard.stats.MultStat(ev.type, ev.value);
		var waiter = Wait(ev.ticks, targetCard);
		yield return waiter;
		// The 1d literal forces double division, so a value of 2 gives a factor of 0.5 here.
		targetCard.stats.MultStat(ev.type, 1d / ev.value);
	}
}
