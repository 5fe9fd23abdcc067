/*
 * Experience curve whose maximum level is set directly and whose per-level experience comes from
 * expByLevel.GetExperience.
 */
using UnityEngine;

namespace Balance
{
	public class ExperienceCurveByFormula : ExperienceCurve
	{
		public int maxLevel = 0;
		public ExperienceFormula expByLevel;
		
		public override int MaxLevel { get { return maxLevel;} }
		
		public override int GetMaxExperienceAtLevel(int level)
		{
			return expByLevel.GetExperience(level);
		}
	}
}
