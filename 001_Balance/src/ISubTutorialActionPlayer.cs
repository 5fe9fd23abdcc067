/*
 * Tutorial action playback. A sub-player starts one action or a sequence as Unity coroutines,
 * users receive that player through a setter, and typed players return an enumerator per action.
 */
using Balance.TutorialActions;
using System.Collections.Generic;
using UnityEngine;

public interface ISubTutorialActionPlayer
{
    Coroutine Play(TutorialActionBase action);
    Coroutine Play(IEnumerable<TutorialActionBase> actions);
}

public interface ISubTutorialActionPlayerUser
{
    void SetSubTutorialActionPlayer(ISubTutorialActionPlayer player);
}

/// <summary>
/// Type identifies which action type this player handles.
/// </summary>
public interface ITutorialActionPlayer
{
    System.Type Type { get; }
    System.Collections.IEnumerator PlayAction(TutorialActionBase action);
}
