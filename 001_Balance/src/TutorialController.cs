/*
 * Starts tutorials and tracks the single one in progress. When asked for a start window, it picks
 * the first available tutorial whose UI conditions are all met. It runs that tutorial's actions
 * one by one through the TutorialActionPlayers instance created in Start, then reports the
 * tutorial complete. The handle it returns stays active while the tutorial runs.
 */
using System.Collections;
using Balance.TutorialActions;

public class TutorialController : SingletonComponent<TutorialController>, StartWindows.IStartWindowProvider
{
	/// <summary>
	/// Set from the start of PlayTutorial until completion is reported, and read by
	/// IsTutorialActive.
	/// </summary>
	private NetworkProtocol.Quests.TutorialInstance currentTutorial;

	public bool IsTutorialActive
	{
		get { return currentTutorial != null; }
	}

	[UnityEngine.SerializeField]
	protected TutorialActionPlayers tutorialActionPlayersPrefab;

	private TutorialActionPlayers tutorialActionPlayers;

	public bool MarkAllTutorialsCompleted { get; set; }

	protected override void AwakeSingleton()
	{
	}

    private void Start()
	{
		tutorialActionPlayers = Scene.Instantiate<TutorialActionPlayers>(tutorialActionPlayersPrefab);
		tutorialActionPlayers.gameObject.SetParent(gameObject);
	}

	public StartWindows.IStartWindowHandle ShowStartWindow(StartWindows.StartWindowLocation location)
	{
		// Returning null means no tutorial start window is shown, so a running tutorial blocks a
		// second one.
		if (!GameApp.Instance.IsInitialized || !R.profile.Quests.HasAvailableTutorial || IsTutorialActive)
		{
			return null;
		}
        foreach (NetworkProtocol.Quests.TutorialInstance tutorial in R.profile.Quests.AvailableTutorials)
		{
			if (IsUIConditionsMet(tutorial))
			{
				StartCoroutine(PlayTutorial(tutorial));
				return new TutorialStartWindowHandle();
			}
		}
		return null;
	}

    /// <summary>
    /// Null entries are ignored and a null list passes, so a tutorial without conditions can always
    /// start.
    /// </summary>
    private bool IsUIConditionsMet(NetworkProtocol.Quests.TutorialInstance tutorial)
	{
        if (tutorial.tutorial.uiConditions == null)
        {
            return true;
        }
        foreach (Balance.TutorialUIConditions.TutorialUIConditionBase condition in tutorial.tutorial.uiConditions)
        {
            if (condition != null && !condition.IsMet)
            {
                return false;   
            }
        }
        return true;
	}

	private IEnumerator PlayTutorial(NetworkProtocol.Quests.TutorialInstance tutorial)
	{
		// This is set before any yield, so IsTutorialActive is true at once and later
		// ShowStartWindow calls return null.
		currentTutorial = tutorial;

		var skipTutorial = false;

		if (CheatManager.Enabled)
		{
			// Only the first settings entry for this tutorial counts. A disabled entry skips the
			// actions, but the tutorial is still completed below.
			foreach (var tutorialSettings in B.gameSettings.tutorialSettings.tutorials)
			{
				if (tutorialSettings.tutorial == currentTutorial.tutorial)
				{
					skipTutorial = !tutorialSettings.enabled;
					break;
				}				
			}
		}

		if (!skipTutorial)
		{
			Statistics.GameProgress.StartTutorial(tutorial.tutorial.name);
			if (tutorial.tutorial.actions != null)
			{
				foreach (var action in tutorial.tutorial.actions)
				{
					yield return StartCoroutine(tutorialActionPlayers.Play(tutorial, action));
				}
			}
		}

		// A tutorial flagged debug in a debug build waits here forever, so it is never completed
		// and stays active.
		if (UnityEngine.Debug.isDebugBuild && tutorial.tutorial.debug)
		{
			while (true)
			{
				yield return null;
			}
		}

		R.services.questService.CompleteTutorial(tutorial);

        currentTutorial = null;

        // Under the cheat, every remaining tutorial is also completed after this one.
        if (MarkAllTutorialsCompleted && CheatManager.Enabled)
        {
            foreach (var notCompletedTutorial in R.profile.Quests.NotCompletedTutorials)
            {
                R.services.questService.CompleteTutorial(notCompletedTutorial);
            }
        }
	}

    // ReSharper disable once ClassNeverInstantiated.Local
    private class Log : LogModule<LogModuleConfigs.Tutorial> { }

    public class TutorialStartWindowHandle : StartWindows.IStartWindowHandle
	{
		/// <summary>
		/// Reads the singleton, so the result reflects whichever tutorial is active at the time of
		/// the call.
		/// </summary>
		public bool IsActive()
		{
			return TutorialController.Instance.IsTutorialActive;
		}
	}
}
