/*
 * Decides whether a skill action fires by rolling the simulation's random generator against a
 * chance value.
 */
using FullInspector;
using UnityEngine;

namespace Balance.SkillActions
{
    public abstract class SkillActionProbability
    {
        public abstract bool TryActivate(SkillActionContext c);

        protected bool Check(SkillActionContext c)
        {
            // Only an empty target list fails the check; a count other than one logs an error but
            // still passes.
            if (!c.isValid || c.targetCount != 1)
            {
                LogModule<LogModuleConfigs.Global>.e("SkillActionProbability wrong usage");
            }
            return c.isValid;
        }
    }
  
    [InspectorDropdownName("None")]
    public class SkillNoneProbability : SkillActionProbability
    {
        public override bool TryActivate(SkillActionContext c)
        {
            return true;
        }
    }

    [InspectorDropdownName("Default")]
    public class SkillLevelActionProbabilityDefault : SkillActionProbability
    {
        public override bool TryActivate(SkillActionContext c)
        {
            // NextDouble returns a value in [0, 1), so a chance of 0.25 passes about a quarter of
            // rolls, 1 or more always passes and 0 never does.
            return Check(c) && c.simContext.random.NextDouble() < B.battleSettings.skillChanceProbability.GetValue(c);
        }
    }

    [InspectorDropdownName("Custom")]
    public class SkillLevelActionProbability : SkillActionProbability
    {
        public SkillLevelVsOponentLevel probability;

        public override bool TryActivate(SkillActionContext c)
        {
            return Check(c) && c.simContext.random.NextDouble() < probability.GetValue(c);
        }
    }
}
