/*
 * Plays tutorial actions by sending each one to a registered player chosen by the action's type.
 * Awake builds the registry from built-in component players, plain players and instantiated
 * prefabs, then passes itself to the players that run nested actions. Play is a coroutine: it
 * waits for an active scene, skips non-repeatable actions that are already completed, steps the
 * player's enumerator and reports completion to the quest service. A stack of the tutorials being
 * played lets nested calls through ISubTutorialActionPlayer find their tutorial without being
 * given it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Balance.TutorialActions;
using FullInspector;
using LogModuleConfigs;
using NetworkProtocol.Quests;
using UnityEngine;


public class TutorialActionPlayers : BaseBehavior, ISubTutorialActionPlayer
{
    /// <summary>
    /// Keyed by each player's Type, with one player per key.
    /// </summary>
    private Dictionary<Type, ITutorialActionPlayer> players;
    /// <summary>
    /// The top entry is the tutorial whose action is running now. The nested Play overloads read
    /// it.
    /// </summary>
    private Stack<TutorialInstance> currentlyPlayedTutorials;

    [SerializeField] protected TutorialActionPlayer[] playersPrefabs;

    private GameObject playersHolder;


    protected override void Awake()
    {
        base.Awake();

        players = new Dictionary<Type, ITutorialActionPlayer>();
        currentlyPlayedTutorials = new Stack<TutorialInstance>();

        // All component players and prefab instances are grouped under this child object, which
        // sits under this component's object.
        playersHolder = new GameObject("TutorialPlayers");
        playersHolder.SetParent(gameObject);

        Add(playersHolder.AddComponent<TutorialActionGroupPlayer>());
        Add(playersHolder.AddComponent<TutorialActionConditionalGroupsPlayer>());
        Add(playersHolder.AddComponent<CreateWindowPlayer>());
        Add(playersHolder.AddComponent<PausePlayer>());
        Add(playersHolder.AddComponent<WaitForGameObjectPlayer>());
        Add(playersHolder.AddComponent<WaitForScenePlayer>());
        Add(playersHolder.AddComponent<WaitForWindowClosedPlayer>());
        Add(playersHolder.AddComponent<WaitForWindowStartedPlayer>());
        Add(playersHolder.AddComponent<GoToMainMenuActionPlayer>());
        Add(playersHolder.AddComponent<HideMapArrowsPlayer>());
        Add(playersHolder.AddComponent<ShowMapArrowsPlayer>());
        Add(playersHolder.AddComponent<HighlightQuestPlayer>());
        Add(playersHolder.AddComponent<SelectAllAvailableCardsPlayer>());
        // These players are plain objects, not components, and are registered directly.
        Add(new SetScrollRectPositionPlayer());
        Add(new GameObjectStateSwitchPlayer());
        Add(new BehaviourStateSwitchPlayer());
        Add(new CardImmortalitySwitchPlayer());
        Add(new UnloadCurrentScenePlayer());
        Add(new StartCampaignBattleWithStrongestCardsPlayer());
        Add(new CardStatsModifyPlayer());
        Add(new CardManaRateModifyPlayer());
        Add(new ResumeBattleSimulatorPlayer());
        Add(new StatisticsLogAction());

        // Prefab players are added after the built-in ones. A prefab whose Type is already
        // registered makes Add throw.
        foreach (var prefab in playersPrefabs)
        {
            var instance = Scene.Instantiate<TutorialActionPlayer>(prefab);
            instance.SetParent(playersHolder);
            Add(instance);
        }

        // This runs only after every player is registered, so each player that uses the sub-player
        // receives it once the registry is complete.
        foreach (var player in players.Values)
        {
            if (player is ISubTutorialActionPlayerUser)
            {
                ((ISubTutorialActionPlayerUser)player).SetSubTutorialActionPlayer(this);
            }
        }
    }

    public void Add(ITutorialActionPlayer player)
    {
        // Dictionary.Add throws on a duplicate key, so each Type can be registered only once.
        players.Add(player.Type, player);
    }

    public IEnumerator Play(TutorialInstance tutorial, TutorialActionBase action)
    {
        // When the cheat marks all tutorials completed, actions are skipped without being recorded
        // as completed.
        if (R.tutorialController.MarkAllTutorialsCompleted && CheatManager.Enabled)
        {
            yield break;
        }

        // Checked again each frame until a scene is active.
        while (!Scene.HasActiveScene)
        {
            yield return null;
        }

        if (action == null)
        {
            Log.e("Got null tutorial action, skipping");
            yield break;
        }

        if (!action.Repeatable && tutorial.IsActionCompleted(action))
        {
            Log.i("Skip tutorial action, already completed: {0}", action.ActionId);
            yield break;
        }

        // Transaction actions get no player and run nothing here, but they still reach the
        // completion step below.
        if (!(action is TransactionTutorialAction))
        {
            var player = GetPlayer(action);
            if (player == null)
            {
                Log.e("Tutorial action player for type {0} not found", action.GetType());
                yield break;
            }

            // The tutorial is pushed only while its player runs, so nested Play calls made during
            // the run resolve to this tutorial.
            currentlyPlayedTutorials.Push(tutorial);

            // Stepping the enumerator by hand and yielding each Current passes its waits on to
            // Unity, so they still take effect.
            var e = player.PlayAction(action);
            while (e.MoveNext())
            {
                yield return e.Current;
            }

            currentlyPlayedTutorials.Pop();
        }

        // Repeatable actions are never reported, so they play again on each run.
        if (!action.Repeatable)
        {
            R.services.questService.CompleteNonRepeatableTutorialAction(tutorial, action.ActionId);
        }
    }

    /// <summary>
    /// An exact type match wins first. Otherwise the method returns the first key in dictionary
    /// enumeration order that the action type is assignable to, so a base-type player can take
    /// subclasses that have no player of their own. It returns null when nothing matches.
    /// </summary>
    private ITutorialActionPlayer GetPlayer(TutorialActionBase action)
    {
        ITutorialActionPlayer player;

        if (players.TryGetValue(action.GetType(), out player))
        {
            return player;
        }

        foreach (var keyValue in players)
        {
            if (keyValue.Key.IsAssignableFrom(action.GetType()))
            {
                return keyValue.Value;
            }
        }

        return null;
    }

    /// <summary>
    /// A tutorial must be on the stack, because Peek on an empty Stack throws
    /// InvalidOperationException. So this method is only for calls made while an action is playing.
    /// </summary>
    Coroutine ISubTutorialActionPlayer.Play(TutorialActionBase action)
    {
        return StartCoroutine(Play(currentlyPlayedTutorials.Peek(), action));
    }

    Coroutine ISubTutorialActionPlayer.Play(IEnumerable<TutorialActionBase> actions)
    {
        return StartCoroutine(SubPlayImpl(currentlyPlayedTutorials.Peek(), actions));
    }

    /// <summary>
    /// Runs the actions one after another, each awaited, for the tutorial captured at the start. It
    /// stops early once no tutorial is left on the stack.
    /// </summary>
    private IEnumerator SubPlayImpl(TutorialInstance tutorial, IEnumerable<TutorialActionBase> actions)
    {
        foreach (var action in actions)
        {
            if (currentlyPlayedTutorials.Count == 0)
            {
                break;
            }

            yield return StartCoroutine(Play(tutorial, action));
        }
    }

    // ReSharper disable once ClassNeverInstantiated.Local
    private class Log : LogModule<Tutorial> { }
}
