/*
 * A detached common hero effect whose paused flag always reads false and ignores assignments, so
 * pausing never stops it.
 */
using UnityEngine;

public class UnpausableHeroEffectDetached : CommonHeroEffectDetached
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
