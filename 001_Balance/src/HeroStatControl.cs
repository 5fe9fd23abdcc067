/*
 * Lays out one plate per stat for a hero card or an equipment item. The scene object acts as a
 * template: each InitStats call destroys the plates made earlier under the same parent, clones
 * this object once per stat to make new ones, then hides the template. Plates for a hero card open
 * a detail popup on click. All plates made by one template share that template's single popup
 * slot, so only one popup exists at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using Balance;
using System;
using System.Collections.Generic;
using System.Linq;

public class HeroStatControl : MonoBehaviour {
	[SerializeField]
	protected Text caption;
	[SerializeField]
	protected Text value;

	[SerializeField]
	protected Text bonusValue;

	[SerializeField]
	protected GameObject splitter;

	[SerializeField]
	protected CustomButton button;

	[SerializeField]
	protected StatInfoControl statInfoPrefab;

	StatInfoControl statInfo;

	public void InitStats(EquipmentItem item, NetworkProtocol.Cards.EquipmentInstance instance = null) {
		// The template is turned on first because Instantiate copies its active state, so the
		// clones come out visible while the template itself is hidden again at the end.
		gameObject.SetActive(true);

		foreach (Transform child in transform.parent)
			if (child != transform && transform.parent != child)
				Destroy(child.gameObject);

		var extraStats = item.GetStatsBonusByType(true)
			.Where(StatFilter);
		var extraEnchantStats = item.GetStatsBonusEnchantByType(true);
		foreach (var stat in extraStats) {
			if (stat.Value == 0)
				continue;

			CreateStatPlate(null, stat.Key, stat.Value, false,
			                instance == null ? 0 : extraEnchantStats[stat.Key] * instance.EnhanceLevel);
		}

		gameObject.SetActive(false);
	}

	public void InitStats(NetworkProtocol.Cards.CardInstance card) {
		gameObject.SetActive(true);

		foreach (Transform child in transform.parent)
			if (child != transform && transform.parent != child)
				Destroy(child.gameObject);

		// Base stats are indexed by Stars - 1, so the card must have at least one star.
		var baseStats = card.card.baseStats[card.Stars - 1].GetBaseStatsByType();
		int i = 0;
		foreach (var stat in baseStats) {
			HeroStatControl statsPlate = CreateStatPlate(card, stat.Key, stat.Value, true, 0);
			if (statsPlate.splitter)
				statsPlate.splitter.SetActive(++i == 3);
		}

		var primaryStats = card.primaryStats.GetBaseStatsByType();
		var primaryBonusStats = card.primaryBonusStats.GetBaseStatsByType();
		foreach (var stat in primaryStats)
			CreateStatPlate(card, stat.Key, stat.Value, false, primaryBonusStats[stat.Key]);

		var extraStats = card.card.GetStats(card.primaryStats + card.primaryBonusStats, card.Rarity)
				.GetStatsByType(false, true)
		                .Where(StatFilter);
		var extraBonus = card.bonus.GetStatsByType(false, true);
		foreach (var stat in extraStats) {
			// An extra stat is listed if either its value or its bonus is nonzero.
			if (stat.Value == 0 && extraBonus[stat.Key] == 0)
				continue;

			CreateStatPlate(card, stat.Key, stat.Value, false, extraBonus[stat.Key]);
		}

		gameObject.SetActive(false);
	}

	/// <summary>
	/// Only the stat types listed here are shown as extra stats; any other type is dropped.
	/// </summary>
	private static bool StatFilter(KeyValuePair<StatType, double> stat) {
		switch (stat.Key) {
		case StatType.Agility:
		case StatType.Strength:
		case StatType.Intelligence:
		case StatType.Hp:
		case StatType.Dodge:
		case StatType.PhysArmor:
		case StatType.MagicResist:
		case StatType.PhysCritRate:
		case StatType.MagicCritRate:
		case StatType.PhysDamage:
		case StatType.MagicDamage:
		case StatType.HpRegeneration:
		case StatType.ManaRenegeration:
		case StatType.Vampirism:
		case StatType.HealthBuff:
		case StatType.PhysPenetration:
		case StatType.MagicPenetration:
			return true;
		default:
			return false;
		}
	}

	private HeroStatControl CreateStatPlate(NetworkProtocol.Cards.CardInstance card, StatType statType, double statValue, bool isBaseStat, double bonusValue) {
		var plate = Scene.Instantiate(this);
		// Base stats use the "stat_base_" localization prefix and the others use "stat_".
		plate.caption.text = !isBaseStat ? LC.T("stat_" + statType.ToLocalizationKey()) : LC.T("stat_base_" + statType.ToLocalizationKey());
		// Equipment plates have no card, so their value uses the bonus format.
		plate.value.text = card != null ? statType.StatValueToString(statValue) : statType.BonusStatValueToString(statValue);
		plate.bonusValue.text = statType.BonusStatValueToString(bonusValue);

		if (card != null) {
			// The handler captures the template, not the clone, so each plate's popup goes through
			// one shared statInfo field.
			plate.onTouchAction = pressed => {
				if (statInfo) {
					Destroy(statInfo.gameObject);
					statInfo = null;
				}

				if (pressed) {
					statInfo = Scene.Instantiate(statInfoPrefab);
					statInfo.Init(statType, statValue, isBaseStat, bonusValue, card.Equipment, card.Skills);
				}
			};
		}

		plate.transform.SetParent(transform.parent, false);

		return plate;
	}

	/// <summary>
	/// Setting this clears every listener on the button, so a repeat assignment replaces the
	/// handler instead of stacking it. A click calls the handler with true.
	/// </summary>
	System.Action<bool> onTouchAction {
		set {
			if (button == null) {
				LogModule<LogModuleConfigs.Global>.e("[HeroStatControl] not set detail button");
				return;
			}

			button.interactable = true;
			button.onTouchDown.RemoveAllListeners();
			button.onTouchUp.RemoveAllListeners();
			button.onClick.RemoveAllListeners();

			button.onClick.AddListener(() => value(true));
		}
	}
}
