/*
 * Experience curve read from an array: its length is the maximum level, and out-of-range levels
 * clamp to the nearest end.
 */
using FullInspector;
using UnityEngine;

namespace Balance
{
	public class ExperienceCurveByLevel : ExperienceCurve
	{
		public int[] experienceAtLevels;

		public override int MaxLevel{ get { return experienceAtLevels.Length; } }
		
		public override int GetMaxExperienceAtLevel(int level)
		{
			return experienceAtLevels[Mathf.Clamp(level, 0, experienceAtLevels.Length - 1)];
		}
	}
}
