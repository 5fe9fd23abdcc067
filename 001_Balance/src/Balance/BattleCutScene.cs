/*
 * Cut scene variant tagged with a Trigger value: OnStart, OnCall or OnEnd.
 */
using NetworkProtocol;
using UnityEngine;
using FullInspector;

namespace Balance
{
public class BattleCutScene : CutScene
{
    public Trigger trigger;

    public enum Trigger
    {
        OnStart = 0,
        OnCall = 1,
        OnEnd = 2,
    }
}
}
