using System;
using System.Collections.Generic;

namespace Balance
{
	/// <summary>
	/// The three primary stats of a hero.
	/// </summary>
	[Serializable]
	public class BaseStats
	{
		public double agility;
		public double strength;
		public double intelligence;

		public double this[PrimaryStatType type]
		{
			get { return type == PrimaryStatType.Agility ? agility : type == PrimaryStatType.Strength ? strength : intelligence; }
		}

		public Dictionary<StatType, double> GetBaseStatsByType()
		{
			return new Dictionary<StatType, double>
			{
				{ StatType.Agility, agility },
				{ StatType.Strength, strength },
				{ StatType.Intelligence, intelligence },
			};
		}

		/// <summary>
		/// A missing operand (a table the balance leaves out) counts as all zeros.
		/// </summary>
		public static BaseStats operator +(BaseStats a, BaseStats b)
		{
			a = a ?? new BaseStats();
			b = b ?? new BaseStats();
			return new BaseStats { agility = a.agility + b.agility, strength = a.strength + b.strength, intelligence = a.intelligence + b.intelligence };
		}

		public static BaseStats operator *(BaseStats a, double k)
		{
			a = a ?? new BaseStats();
			return new BaseStats { agility = a.agility * k, strength = a.strength * k, intelligence = a.intelligence * k };
		}
	}

	/// <summary>
	/// Battle stats of a hero, or a bonus to them. hp is the current health and maxHp its cap,
	/// both whole points (fractions are dropped); dodge is in percent.
	/// </summary>
	[Serializable]
	public class Stats
	{
		public BaseStats primary = new BaseStats();
		public int hp;
		public int maxHp;
		public double accuracy;
		public double dodge;
		public double attackSpeed;
		public double physArmor;
		public double magicResist;
		public double physCritRate;
		public double magicCritRate;
		public double physDamage;
		public double magicDamage;
		public double hpRegeneration;
		public double manaRegeneration;
		public double vampirism;
		public double healthBuff;
		public double physPenetraion;
		public double magicPenetraion;
		public double magicCritMultExt;
		public double interruptProbabilty;

		/// <summary>
		/// Share of health left, from 0 to 1; 0 when maxHp is 0.
		/// </summary>
		public double hpPercent { get { return maxHp > 0 ? (double)hp / maxHp : 0; } }

		/// <summary>
		/// Chance to dodge a hit, from 0 to 1.
		/// </summary>
		public double dodgePercent { get { return Math.Max(0, Math.Min(1, dodge / 100)); } }

		/// <summary>
		/// One number to compare heroes by: primary stats, a tenth of max health, damage and
		/// defence added up.
		/// </summary>
		public int power
		{
			get
			{
				return (int)Math.Round(primary.agility + primary.strength + primary.intelligence + maxHp / 10
					+ physDamage + magicDamage + physArmor + magicResist);
			}
		}

		/// <summary>
		/// A copy a battle can change without touching the card's own stats.
		/// </summary>
		public Stats Clone()
		{
			return this * 1;
		}

		public void AddStat(StatType type, double value)
		{
			SetStat(type, GetStat(type) + value);
		}

		public void MultStat(StatType type, double value)
		{
			SetStat(type, GetStat(type) * value);
		}

		private static readonly StatType[] otherStatTypes =
		{
			StatType.Hp, StatType.Accuracy, StatType.Dodge, StatType.AttackSpeed, StatType.PhysArmor, StatType.MagicResist,
			StatType.PhysCritRate, StatType.MagicCritRate, StatType.PhysDamage, StatType.MagicDamage, StatType.HpRegeneration,
			StatType.ManaRenegeration, StatType.Vampirism, StatType.HealthBuff, StatType.MaxHp, StatType.PhysPenetration,
			StatType.MagicPenetration, StatType.MagicCritMultExt
		};

		/// <summary>
		/// Every stat by type, the primary ones only when asked for; zero values are left out
		/// unless withZeroValues is set.
		/// </summary>
		public Dictionary<StatType, double> GetStatsByType(bool withPrimary, bool withZeroValues)
		{
			var result = withPrimary ? primary.GetBaseStatsByType() : new Dictionary<StatType, double>();
			foreach (var type in otherStatTypes)
			{
				var value = GetStat(type);
				if (withZeroValues || value != 0)
					result[type] = value;
			}
			return result;
		}

		private double GetStat(StatType type)
		{
			switch (type)
			{
				case StatType.Agility: return primary.agility;
				case StatType.Strength: return primary.strength;
				case StatType.Intelligence: return primary.intelligence;
				case StatType.Hp: return hp;
				case StatType.Accuracy: return accuracy;
				case StatType.Dodge: return dodge;
				case StatType.AttackSpeed: return attackSpeed;
				case StatType.PhysArmor: return physArmor;
				case StatType.MagicResist: return magicResist;
				case StatType.PhysCritRate: return physCritRate;
				case StatType.MagicCritRate: return magicCritRate;
				case StatType.PhysDamage: return physDamage;
				case StatType.MagicDamage: return magicDamage;
				case StatType.HpRegeneration: return hpRegeneration;
				case StatType.ManaRenegeration: return manaRegeneration;
				case StatType.Vampirism: return vampirism;
				case StatType.HealthBuff: return healthBuff;
				case StatType.MaxHp: return maxHp;
				case StatType.PhysPenetration: return physPenetraion;
				case StatType.MagicPenetration: return magicPenetraion;
				case StatType.MagicCritMultExt: return magicCritMultExt;
				default: return 0;
			}
		}

		private void SetStat(StatType type, double value)
		{
			switch (type)
			{
				case StatType.Agility: primary.agility = value; break;
				case StatType.Strength: primary.strength = value; break;
				case StatType.Intelligence: primary.intelligence = value; break;
				case StatType.Hp: hp = (int)value; break;
				case StatType.Accuracy: accuracy = value; break;
				case StatType.Dodge: dodge = value; break;
				case StatType.AttackSpeed: attackSpeed = value; break;
				case StatType.PhysArmor: physArmor = value; break;
				case StatType.MagicResist: magicResist = value; break;
				case StatType.PhysCritRate: physCritRate = value; break;
				case StatType.MagicCritRate: magicCritRate = value; break;
				case StatType.PhysDamage: physDamage = value; break;
				case StatType.MagicDamage: magicDamage = value; break;
				case StatType.HpRegeneration: hpRegeneration = value; break;
				case StatType.ManaRenegeration: manaRegeneration = value; break;
				case StatType.Vampirism: vampirism = value; break;
				case StatType.HealthBuff: healthBuff = value; break;
				case StatType.MaxHp: maxHp = (int)value; break;
				case StatType.PhysPenetration: physPenetraion = value; break;
				case StatType.MagicPenetration: magicPenetraion = value; break;
				case StatType.MagicCritMultExt: magicCritMultExt = value; break;
			}
		}

		/// <summary>
		/// A missing operand (a table the balance leaves out) counts as all zeros.
		/// </summary>
		public static Stats operator +(Stats a, Stats b)
		{
			a = a ?? new Stats();
			b = b ?? new Stats();
			var result = new Stats { primary = a.primary + b.primary, interruptProbabilty = a.interruptProbabilty + b.interruptProbabilty };
			foreach (var type in otherStatTypes)
				result.SetStat(type, a.GetStat(type) + b.GetStat(type));
			return result;
		}

		public static Stats operator *(Stats a, double k)
		{
			a = a ?? new Stats();
			var result = new Stats { primary = a.primary * k, interruptProbabilty = a.interruptProbabilty * k };
			foreach (var type in otherStatTypes)
				result.SetStat(type, a.GetStat(type) * k);
			return result;
		}
	}
}
