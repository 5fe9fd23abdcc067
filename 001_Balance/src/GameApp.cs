using System.Collections;
using Balance.TutorialActions;
using NetworkProtocol;
using SocialNetworks;
using UnityEngine;

/// <summary>
/// Starts the game client: the log view, the balance, the asset bundles, the server services, the
/// session on the server, and then the main menu. The services and controllers live under this
/// object; Restart (after a server error, a server or profile switch) drops them and every scene
/// and starts again.
/// </summary>
public class GameApp : SingletonComponent<GameApp>
{
	const string kPrefabsPath = AssetBundleAccessor.kPrefabsPath;

	public bool IsInitialized { get; private set; }

	protected override void AwakeSingleton()
	{
		StartCoroutine(Initialize());
	}

	public void Restart()
	{
		Log.i("Restarting");
		StopAllCoroutines();
		StartCoroutine(RestartRoutine());
	}

	IEnumerator RestartRoutine()
	{
		IsInitialized = false;
		while (Scene.HasActiveScene)
			Scene.UnloadLatestScene();
		foreach (Transform child in transform)
			Destroy(child.gameObject);
		// The old singletons go at the end of the frame; the new ones wake once they are gone.
		while (transform.childCount > 0)
			yield return null;
		yield return Initialize();
	}

	IEnumerator Initialize()
	{
		Log.i("Starting {0} {1} on {2}", GameApplication.AppIdentifier, GameApplication.Version, GameApplication.Platform);
		FromPrefab<ReporterUI>("ReporterUI");
		// The reporter shows the bundles' version from its first frame on.
		var assetBundleLoader = Add<AssetBundleLoader>();

		Log.i("Loading the balance");
		var balanceLoader = Add<BalanceLoader>();
		yield return balanceLoader.UpdateAndLoadBalance();
		Add<BalanceAccessor>().SetBalanceInstance(balanceLoader.BalanceInstance);
		Add<GameBalanceSingletones>();
		Log.i("Balance: {0}", BalanceAccessor.Instance.BalanceDescription);

		yield return assetBundleLoader.LoadAssetBundles();
		Add<AndroidBackButtonManager>();
		Add<LoadingManager>();
		Add<SoundManager>();
		Add<MusicManager>();
		Add<GameAudio>();
		Add<GameGoTo>();

		Log.i("Creating the server services ({0} server)", RuntimeSettings.Instance.IsEmulatedServer ? "emulated" : "real");
		Add<ServerServicesAggregator>().CreateServerServices();
		Add<TrustedTimeManager>();
		Add<LocalServicesAggregator>();
		Add<AnnouncementController>();
		Add<ChatController>();
		Add<PushwooshManager>();
		Add<SocialManager>();
		Add<InAppPurchaseManager>();
		Add<PurchaseController>();
		var session = Add<ServerSessionController>();

		Log.i("Connecting");
		yield return LoadingManager.Instance.RunLoadingScreen(session.Connect());
		if (!session.IsInOnlineState)
		{
			// The session shows what went wrong and restarts from there.
			Log.w("Not connected");
			yield break;
		}
		Log.i("Online as {0}", R.playerUuid);

		Add<BattleController>();
		AddStartWindows();

		IsInitialized = true;
		GameGoTo.Instance.MainMenu();
		Log.i("Initialized, scene {0}", Scene.ActiveSceneName);
		GameAudio.Instance.PlayMenuMusic();
	}

	/// <summary>
	/// The start windows, first come first shown: the tutorial, then what the player is owed, then
	/// offers.
	/// </summary>
	void AddStartWindows()
	{
		FromPrefab<StartWindowsController>("StartWindowsController");
		var providers = AssetBundleAccessor.Instance.Load<StartWindowProviders>(AssetBundleAccessor.kPrefabsBundle, kPrefabsPath + "StartWindowProviders.prefab");
		// The tutorial's players that come as prefabs of their own; TutorialActionPlayers adds the others itself.
		foreach (var player in new[] { typeof(TutorialBattlePlayer), typeof(InProgressBattlePlayer), typeof(ConversationPlayer), typeof(NewHeroWindowPlayer),
			typeof(HighlightObjectPlayer), typeof(HighlightActionPlayer), typeof(OpenGamePanelActionPlayer), typeof(ActiveSkillTipPlayer) })
			AssetBundleAccessor.Instance.Load(player, AssetBundleAccessor.kPrefabsBundle, kPrefabsPath + player.Name + ".prefab");
		AssetBundleAccessor.Instance.AddToPlaceholder<TutorialController>(providers);
		AssetBundleAccessor.Instance.AddToPlaceholder<UnconsumedPurchasesStartWindowProvider>(providers);
		AssetBundleAccessor.Instance.AddToPlaceholder<SquadLevelUpStartWindowProvider>(providers);
		AssetBundleAccessor.Instance.AddToPlaceholder<Retention2DStartWindowProvider>(providers);
		AssetBundleAccessor.Instance.AddToPlaceholder<HeroPackSaleStartWindowProvider>(providers);
		AssetBundleAccessor.Instance.AddToPlaceholder<MiniSubsriptionSaleStartWindowProvider>(providers);
	}

	T Add<T>() where T : Component
	{
		var holder = new GameObject(typeof(T).Name);
		holder.transform.SetParent(transform, false);
		return holder.AddComponent<T>();
	}

	T FromPrefab<T>(string name) where T : Component
	{
		var prefab = AssetBundleAccessor.Instance.Load<T>(AssetBundleAccessor.kPrefabsBundle, kPrefabsPath + name + ".prefab");
		return Instantiate(prefab, transform);
	}

	private class Log : LogModule<LogModuleConfigs.Application>
	{
	}
}
