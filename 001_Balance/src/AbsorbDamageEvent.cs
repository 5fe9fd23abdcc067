/*
 * Declares a temporary stat-change event that carries an interruption flag and an array of numeric
 * values.
 */
using UnityEngine;
using Balance;

[InspectorNameAttribute("Positive/Ignore Damage (times)")]
public class AbsorbDamageEvent : StatChangeEventTemporary<AbsorbDamageEvent>, IStatChangeEventExtended, IAnimationContext
{
    public bool isInterrupted { get; set; }

    public double[] values { get; set; }
}
