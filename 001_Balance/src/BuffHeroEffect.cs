/*
 * A detached common hero effect whose only addition is a public effectTime, 0.5 seconds by
 * default.
 */
using UnityEngine;

public class BuffHeroEffect : CommonHeroEffectDetached
{
    public float effectTime = 0.5f;
}
