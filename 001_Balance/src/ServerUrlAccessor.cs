using UnityEngine;

/// <summary>
/// The game server's URL: the one the player chose in the options, else the active entry of the
/// balance's server list, else empty (the emulated server needs none).
/// </summary>
public class ServerUrlAccessor : Singleton<ServerUrlAccessor>
{
	private const string kServerUrlKey = "ServerUrl";

	public string ServerUrl
	{
		get
		{
			if (PlayerPrefs.HasKey(kServerUrlKey))
			{
				return PlayerPrefs.GetString(kServerUrlKey);
			}
			var serverUrls = B.gameSettings.serverUrls;
			if (serverUrls == null || serverUrls.urls == null || serverUrls.activeServerIndex >= serverUrls.urls.Length)
			{
				return string.Empty;
			}
			return serverUrls.urls[serverUrls.activeServerIndex].url;
		}
		set
		{
			PlayerPrefs.SetString(kServerUrlKey, value);
			PlayerPrefs.Save();
		}
	}
}
