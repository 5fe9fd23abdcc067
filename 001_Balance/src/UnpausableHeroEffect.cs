/*
 * A common hero effect whose paused flag always reads false and ignores assignments, so pausing
 * never stops it.
 */
using UnityEngine;

public class UnpausableHeroEffect : CommonHeroEffect
{
    public override bool paused
    {
        set
        {
        }

        get
        {
            return false;
        }
    }
}
