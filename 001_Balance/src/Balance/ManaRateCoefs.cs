using System;

namespace Balance
{
	/// <summary>
	/// Multipliers of the mana a card collects when it takes damage: the big pack for heavy hits,
	/// the small pack for the rest.
	/// </summary>
	[Serializable]
	public class ManaRateCoefs
	{
		public enum CoefType
		{
			BigDamage,
			SmallDamage
		}

		public double bigDamage = 1;
		public double smallDamage = 1;

		public ManaRateCoefs Clone()
		{
			return new ManaRateCoefs { bigDamage = bigDamage, smallDamage = smallDamage };
		}

		public void AddCoef(CoefType type, double value)
		{
			SetCoef(type, GetCoef(type) + value);
		}

		public void MultCoef(CoefType type, double value)
		{
			SetCoef(type, GetCoef(type) * value);
		}

		private double GetCoef(CoefType type)
		{
			return type == CoefType.BigDamage ? bigDamage : smallDamage;
		}

		private void SetCoef(CoefType type, double value)
		{
			if (type == CoefType.BigDamage)
				bigDamage = value;
			else
				smallDamage = value;
		}

		public static ManaRateCoefs operator *(ManaRateCoefs coefs, double value)
		{
			return new ManaRateCoefs { bigDamage = coefs.bigDamage * value, smallDamage = coefs.smallDamage * value };
		}
	}
}
