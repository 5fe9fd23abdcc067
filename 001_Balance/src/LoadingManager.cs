using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads and unloads the game's scenes and runs the loading screen. A loaded scene is a named root
/// holding its file's objects that becomes the active one (see Scene). Loading is measured
/// in named phases ("login", "battle_init") whose progress the loading screen shows.
/// </summary>
public class LoadingManager : SingletonComponent<LoadingManager>
{
	readonly Dictionary<string, float> phaseDurations = new Dictionary<string, float>();
	readonly Dictionary<string, float> phaseProgress = new Dictionary<string, float>();
	int runningLoadings;

	public bool IsLoading
	{
		get { return runningLoadings > 0; }
	}

	protected override void AwakeSingleton()
	{
	}

	/// <summary>
	/// The expected length of a phase, in seconds, for the loading screen's progress bar.
	/// </summary>
	public void SetPhaseDuration(string phase, float duration)
	{
		phaseDurations[phase] = duration;
	}

	public void SetPhaseProgress(string phase, float progress)
	{
		phaseProgress[phase] = progress;
		Log.d("Loading phase {0}: {1:0.00}", phase, progress);
	}

	/// <summary>
	/// Unloads every scene and loads this one behind the loading screen.
	/// </summary>
	public void LoadScene(string sceneName)
	{
		while (Scene.HasActiveScene)
			Scene.UnloadLatestScene();
		LoadSceneOnTop(sceneName, null, null);
	}

	/// <summary>
	/// Loads the scene over the current one behind the loading screen; onLoaded runs once it is the
	/// active scene, still during the loading.
	/// </summary>
	public void LoadSceneOnTop(string sceneName, Action onLoaded, string phase)
	{
		RunLoadingScreen(LoadSceneRoutine(sceneName, onLoaded, phase));
	}

	/// <summary>
	/// Switches scenes without the loading screen. A scene already loaded below is brought back by
	/// unloading the ones above it.
	/// </summary>
	public void LoadSceneOnTopWithoutLoading(string sceneName, Action onLoaded = null)
	{
		if (Scene.TrySetAsLatestScene(sceneName))
			Scene.EnableLatestScene();
		else
			Scene.AddScene(sceneName);
		Log.i("Scene {0} is active", sceneName);
		if (onLoaded != null)
			onLoaded();
	}

	public void UnloadCurrentScene()
	{
		Log.i("Unloading scene {0}", Scene.ActiveSceneName);
		Scene.UnloadLatestScene();
		Scene.EnableLatestScene();
	}

	/// <summary>
	/// Shows the loading screen while the routine runs.
	/// </summary>
	public Coroutine RunLoadingScreen(IEnumerator routine)
	{
		runningLoadings++;
		return StartCoroutine(Loading(routine));
	}

	/// <summary>
	/// Forgets downloaded content, so the next start takes the built-in one until an update is
	/// downloaded again.
	/// </summary>
	public void InvalidateDownloadedContent()
	{
		BalanceLoader.Instance.ClearDownloadedContent();
	}

	IEnumerator Loading(IEnumerator routine)
	{
		try
		{
			yield return routine;
		}
		finally
		{
			runningLoadings--;
		}
	}

	IEnumerator LoadSceneRoutine(string sceneName, Action onLoaded, string phase)
	{
		if (phase != null)
			SetPhaseProgress(phase, 0f);
		// Loading takes a frame, as the engine's scene loading does.
		yield return null;
		Scene.AddScene(sceneName);
		Log.i("Scene {0} is loaded", sceneName);
		if (onLoaded != null)
			onLoaded();
		if (phase != null)
			SetPhaseProgress(phase, 1f);
	}

	private class Log : LogModule<LogModuleConfigs.UISystem>
	{
	}
}
