/*
 * Base for tutorial UI conditions, each reporting through IsMet whether it currently holds.
 */
namespace Balance.TutorialUIConditions
{
    public abstract class TutorialUIConditionBase
    {
        public abstract bool IsMet { get; }
    }
}
