/*
 * Wraps an int skill slot that converts implicitly to and from int and prints as its number.
 */
using UnityEngine;

public struct SkillId
{
    public int Value { get; private set; }
    /// <summary>
    /// Slot 0, the card's first skill.
    /// </summary>
    public static readonly SkillId General = 0;
    public override string ToString()
    {
        return Value.ToString();
    }
    /// <summary>
    /// Any int converts, negatives included, without range checks.
    /// </summary>
    public static implicit operator SkillId(int skillId)
    {
        return new SkillId { Value = skillId };
    }
    public static implicit operator int(SkillId skillId)
    {
        return skillId.Value;
    }
}
