/*
 * Static access point to runtime services. Each property returns a singleton component or a part
 * of the local services aggregator, and all of them return null while Enabled is false. session,
 * playerUuid, profile, localStorage and messageBox all go through services, so they depend on that
 * component being present.
 */
using NetworkProtocol;
using NetworkProtocol.Server;

public static class R
{
	static R()
	{
		Enabled = true;
	}

	/// <summary>
	/// Starts true via the static constructor; setting it false makes every accessor here return
	/// null instead of touching singletons.
	/// </summary>
	public static bool Enabled { get; set; }

	public static ServerServicesAggregator server
	{
		get { return Enabled ? SingletonComponent<ServerServicesAggregator>.Instance : null; }
	}

	public static ServerSessionController sessionController
	{
		get { return Enabled ? SingletonComponent<ServerSessionController>.Instance : null; }
	}

	public static LocalServicesAggregator services
	{
		get { return Enabled ? SingletonComponent<LocalServicesAggregator>.Instance : null; }
	}

	public static SessionContext session
	{
		get { return Enabled ? services.SessionContext : null; }
	}

	public static string playerUuid
	{
		// Chains through session and SessionId, so a null SessionContext or SessionId throws
		// rather than yielding null.
		get { return Enabled ? session.SessionId.PlayerUuid : null; }
	}

	public static PlayerProfile profile
	{
		get { return Enabled ? services.Profile : null; }
	}
	public static LocalStorage localStorage
	{
		get { return Enabled ? services.LocalStorage : null; }
	}

	public static IGameClientMessageBox messageBox
	{
		get { return Enabled ? services.ClientMessageBox : null; }
	}

	public static TrustedTimeManager time
	{
		get { return Enabled ? SingletonComponent<TrustedTimeManager>.Instance : null; }
	}


	public static BattleController battleController
	{
		get { return Enabled ? SingletonComponent<BattleController>.Instance : null; }
	}

	public static TutorialController tutorialController
	{
		get { return Enabled ? SingletonComponent<TutorialController>.Instance : null; }
	}

	public static AnnouncementController announcements
	{
		get { return Enabled ? SingletonComponent<AnnouncementController>.Instance : null; }
	}

	public static ChatController chat
	{
		get { return Enabled ? SingletonComponent<ChatController>.Instance : null; }
	}
}
