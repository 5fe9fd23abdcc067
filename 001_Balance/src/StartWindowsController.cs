/*
 * Shows at most one start window at a time. The provider prefab is instantiated under this object,
 * and each frame, once the game is initialized, not loading and online, the providers are asked in
 * order for a window for the current scene until one returns a handle. No provider is asked again
 * until that handle reports inactive.
 */
using StartWindows;
using UnityEngine;

public class StartWindowsController : SingletonComponent<StartWindowsController> {
    [SerializeField]
    protected StartWindowProviders startWindowProvidersPrefab;

    /// <summary>
    /// The order returned by GetComponents on the prefab instance decides which provider gets the
    /// first chance.
    /// </summary>
    private IStartWindowProvider[] windowProviders;
	private IStartWindowHandle activeStartWindow;

	protected override void AwakeSingleton() {

	}

	private void Start() {
		var val = Scene.Instantiate(startWindowProvidersPrefab);
		val.gameObject.SetParent( gameObject );
		windowProviders = val.GetComponents<IStartWindowProvider>();
	}

	private void Update() {
		if (!GameApp.Instance.IsInitialized || SingletonComponent<LoadingManager>.Instance.IsLoading || !R.sessionController.IsInOnlineState)
			return;

	    if (activeStartWindow != null && activeStartWindow.IsActive())
            return;

	    var location = GetLocation();

	    // The first non-null handle stops the loop; if all providers return null,
	    // activeStartWindow stays null and every provider is asked again next frame.
	    foreach (var iStartWindowProvider in windowProviders) {
	        activeStartWindow = iStartWindowProvider.ShowStartWindow(location);
            if (activeStartWindow != null)
                break;
	    }
	}

    private StartWindowLocation GetLocation() {
        if (Scene.ActiveSceneName == "mainMenu")
            return StartWindowLocation.MainMenu;

        if (Scene.ActiveSceneName == "map")
            return StartWindowLocation.Map;

        if (Scene.ActiveSceneName == "battle" || Scene.ActiveSceneName == "battleDevelopment")
            return StartWindowLocation.Battle;

        if (Scene.ActiveSceneName == "crusade")
            return StartWindowLocation.Crusade;

        Log.e("Unable to recognize the scene: {0}", Scene.ActiveSceneName);
        return StartWindowLocation.Unknown;
    }

    private class Log : LogModule<LogModuleConfigs.UISystem> {
    }
}
