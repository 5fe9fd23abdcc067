/*
 * Base classes for the objects that play tutorial actions. Each player reports the action type it
 * handles through Type, and exposes an untyped PlayAction that casts to that type, so passing
 * another action type throws InvalidCastException. The generic MonoBehaviour player gets its
 * sub-action player through SetSubTutorialActionPlayer, which must run before nested actions are
 * played. The simple player runs synchronous actions.
 */
using System;
using System.Collections;
using Balance.TutorialActions;
using UnityEngine;

public abstract class TutorialActionPlayer : MonoBehaviour, ITutorialActionPlayer
{
    protected class Log : LogModule<LogModuleConfigs.Tutorial>
    {

    }

    public abstract Type Type { get; }
    public abstract IEnumerator PlayAction(TutorialActionBase action);
}

public abstract class TutorialActionPlayer<T> : TutorialActionPlayer, ISubTutorialActionPlayerUser where T : TutorialActionBase
{
    protected ISubTutorialActionPlayer subActionPlayer;

    public abstract IEnumerator PlayAction(T action);

    void ISubTutorialActionPlayerUser.SetSubTutorialActionPlayer(ISubTutorialActionPlayer subActionPlayer)
    {
        this.subActionPlayer = subActionPlayer;
    }

    public override Type Type { get { return typeof(T); } }

    public override IEnumerator PlayAction(TutorialActionBase action)
    {
        return PlayAction((T)action);
    }
}

public abstract class TutorialActionSimplePlayer<T> : ITutorialActionPlayer where T : TutorialActionBase
{
    protected class Log : LogModule<LogModuleConfigs.Tutorial>
    {

    }

    public Type Type { get { return typeof(T); } }
    public IEnumerator PlayAction(TutorialActionBase action)
    {
        // Because this is an iterator, the typed action runs only when the enumerator is first
        // advanced, not when PlayAction is called, and the enumerator then ends at once.
        PlayAction((T)action);
        yield break;
    }
    public abstract void PlayAction(T action);
}
