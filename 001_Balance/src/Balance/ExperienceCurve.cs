/*
 * Base experience curve: one level and zero experience at every level unless a subclass overrides
 * them.
 */
using FullInspector;

namespace Balance
{
	public class ExperienceCurve : BalanceObject<ExperienceCurve>
	{
        public virtual int MaxLevel{ get{ return 1; } }
        
        public virtual int GetMaxExperienceAtLevel(int level)
        {
            return 0;
        }
	}
}
