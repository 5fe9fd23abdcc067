/*
 * Computes a numeric value from a skill action context.
 */
using Balance.SkillActions;

public interface ISkillContextValue
{
    double GetValue(SkillActionContext context);
}
