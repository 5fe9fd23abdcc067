using System.Collections.Generic;
using UnityEngine;

namespace Balance
{
	/// <summary>
	/// A hero as the balance defines it. Card instances add level, stars, rarity, equipment and
	/// skill levels.
	/// </summary>
	public class Card : BalanceObject<Card>
	{
		public CardViewDetail detail;
		public Range range;
		public PrimaryStatType mainStat;
		public List<CardTag> tags = new List<CardTag>();
		public double scale = 1;

		public int baseStars = 1;
		/// <summary>
		/// Primary stats gained per level, one entry per star count (index stars - 1).
		/// </summary>
		public BaseStats[] baseStats = new BaseStats[0];
		/// <summary>
		/// Flat battle stats, one entry per rarity; rarities past the end use the last one.
		/// </summary>
		public Stats[] statsByRarity = new Stats[0];

		public List<Skill> skills = new List<Skill>();
		/// <summary>
		/// Equipment the hero must wear to leave each rarity, one entry per rarity.
		/// </summary>
		public CardEquipments[] eqipment = new CardEquipments[0];

		public int attackTicks = 1000;
		[SerializeField]
		private int autoAttackTicks = 500;
		[SerializeField]
		private int maxPrechargeAutoAttackTicks = 300;
		public double projectileSpeed;
		public double walkSpeedModifier;
		public bool physDamageAutoAttack = true;
		public bool magicDamageAutoAttack;
		public ManaRateCoefs manaRateCoefs = new ManaRateCoefs();
		public CardSpawner spawner;

		public int AutoAttackTicks { get { return autoAttackTicks; } }

		public int MaxPrechargeAutoAttackTicks { get { return maxPrechargeAutoAttackTicks; } }

		/// <summary>
		/// Attack reach of the hero's range class, from the battle settings.
		/// </summary>
		public int RangeLines
		{
			get
			{
				switch (range)
				{
					case Range.Middle: return B.battleSettings.middleRange;
					case Range.Long: return B.battleSettings.longRange;
					default: return B.battleSettings.meleeRange;
				}
			}
		}

		public string Caption { get { return LC.T(string.Format("card_{0}_cap", name)); } }

		public string Description { get { return LC.T(string.Format("card_{0}_desc", name)); } }

		public string ShortDescription { get { return LC.T(string.Format("card_{0}_short_desc", name)); } }

		/// <summary>
		/// Battle stats for the given primary stats at a rarity: the rarity's flat stats, plus what
		/// each primary stat point gives (card settings), plus the main stat's extra. Health starts
		/// full.
		/// </summary>
		public Stats GetStats(BaseStats primary, int rarity)
		{
			var settings = B.cardSettings;
			var flat = statsByRarity.Length == 0 ? null : statsByRarity[Mathf.Clamp(rarity, 0, statsByRarity.Length - 1)];
			var stats = flat
				+ settings.statsPerAgility * primary.agility
				+ settings.statsPerStrength * primary.strength
				+ settings.statsPerIntelligence * primary.intelligence
				+ settings.statsPerMainStat * primary[mainStat];
			stats.primary = primary + new BaseStats();
			stats.hp = stats.maxHp;
			return stats;
		}

		/// <summary>
		/// Appends the hero's prefab, sounds and spawner and its skills' assets.
		/// </summary>
		public void GetAssetRefsToPreload(ref List<AssetRef> assetRefs)
		{
			var own = new List<AssetRef>();
			if (detail != null)
			{
				own.Add(detail.heroPrefab);
				own.AddRange(detail.prechargeSounds ?? new AssetRef<AudioClip>[0]);
				own.AddRange(detail.attackSounds ?? new AssetRef<AudioClip>[0]);
				own.Add(detail.deathSound);
			}
			if (spawner)
			{
				own.Add(spawner.spawnerPrefab);
			}
			assetRefs.AddRange(own.FindAll(x => x != null));
			foreach (var skill in skills)
			{
				skill.GetAssetRefsToPreload(ref assetRefs);
			}
		}
	}

	/// <summary>
	/// Something a hero brings onto the battlefield with it, shown by its own prefab.
	/// </summary>
	public class CardSpawner : BalanceObject<CardSpawner>
	{
		public AssetRef<HeroSpawnerPlayer> spawnerPrefab;
	}
}
