/*
 * Piecewise multipliers keyed by an integer parameter. ValueModifierTable returns the result of
 * the first modifier whose from-to range contains the parameter, or 1 when none does. Table
 * modifiers index their array from the start of the range and reuse the last entry past the end.
 * Formula modifiers evaluate a formula.
 */
using System;
using UnityEngine;
using System.Linq;

namespace Balance
{
	[System.Serializable]
	public abstract class ValueModifier
	{
		public int from;
		public int to;

		public abstract double GetModifier(int parameter);
	}

	public class TableValueModifier : ValueModifier
	{
		public double[] modifiers;

		public override double GetModifier(int parameter)
		{
			if (modifiers == null || modifiers.Length == 0)
				return 1;
			// With from 5 and modifiers 1.0, 1.2 and 1.5, parameter 6 gives 1.2 and parameter 20
			// falls back to 1.5.
			return modifiers. ElementAtOrValue(parameter - from, modifiers[modifiers.Length - 1]);
		}
	}

	public class FormulaValueModifier : ValueModifier
	{
		public ValueByParamFormula modifier;

		public override double GetModifier(int parameter)
		{
			if (modifier == null)
				return 1;
			return modifier.Get(parameter);
		}
	}

	[System.Serializable]
	public class ValueModifierTable
	{
		[SerializeField]
		protected ValueModifier[] valueModifiers;

		public double GetModifier(int parameter)
		{
			// Ranges are checked in array order, so the first one that overlaps wins.
			foreach (var x in valueModifiers)
			{
				if (parameter.IsBetween(x.from, x.to))
				{
					return x.GetModifier(parameter);
				}
			}
			return 1;
		}
	}
}
