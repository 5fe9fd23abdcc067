/*
 * Keeps the server access token in memory and in PlayerPrefs as FullSerializer JSON, under a key
 * built from the current server URL, so each server URL keeps its own token. The AccessToken
 * getter loads lazily: while nothing is cached, it first moves any value stored under the older
 * fixed key to the per-server key, then reads the per-server key. The setter writes or deletes the
 * stored entry and saves PlayerPrefs on every call.
 */
using UnityEngine;

namespace NetworkProtocol
{
    public class AccessTokenAccessor : Singleton<AccessTokenAccessor>, IAccessTokenAccessor
    {
        private class Log : LogModule<LogModuleConfigs.Server> {}

        // ReSharper disable once ConvertToConstant.Local
        private readonly string kSavedAccessTokenKey = "NetworkProtocolAccessToken";

        private NetworkProtocol.Server.AccessToken accessToken;

        /// <summary>
        /// Moves a token stored under the older fixed key, which has no server URL suffix, to the
        /// per-server key and removes the old entry.
        /// </summary>
        private void Migrate()
        {
            if (PlayerPrefs.HasKey(kSavedAccessTokenKey))
            {
                var accessTokenOld = LoadAccessToken(kSavedAccessTokenKey);
                PlayerPrefs.DeleteKey(kSavedAccessTokenKey);
                // Going through the setter stores the old token under the per-server key and
                // caches it, so the getter finds it in memory on its next step.
                AccessToken = accessTokenOld;
            }
        }

        private string SavedAccessTokenKey
        {
            get
            {
                return "NetworkProtocolAccessToken_" +
                    Singleton<ServerUrlAccessor>.Instance.ServerUrl;
            }
        }

        private NetworkProtocol.Server.AccessToken LoadAccessToken(string key)
        {
            NetworkProtocol.Server.AccessToken accessToken = null;
            var s = PlayerPrefs.GetString(key);
            var result = FullSerializer.fsJsonSerializer.TryDeserialize(s, out accessToken);
            // Warnings count as failure too; the stored entry is deleted so a bad value is not
            // read again on every access.
            if (result.Failed || result.HasWarnings)
            {
                Log.e("Failed to deserialize AccessToken: {0}", result.FormattedMessages);
                accessToken = null;
                PlayerPrefs.DeleteKey(key);
                PlayerPrefs.Save();
            }

            return accessToken;
        }

        public NetworkProtocol.Server.AccessToken AccessToken
        {
            get
            {
                if (accessToken == null)
                {
                    Migrate();
                }

                if (accessToken == null && PlayerPrefs.HasKey(SavedAccessTokenKey))
                {
                    accessToken = LoadAccessToken(SavedAccessTokenKey);
                }
                return accessToken;
            }
            set
            {
                accessToken = value;
                if (accessToken != null)
                {
                    string json;
                    var result = FullSerializer.fsJsonSerializer.TrySerialize(accessToken, out json);
                    if (result.Succeeded)
                    {
                        PlayerPrefs.SetString(SavedAccessTokenKey, json);
                    }
                    else
                    {
                        Log.e("Failed to serialize AccessToken: {0}", result.FormattedMessages);
                    }
                }
                else
                {
                    PlayerPrefs.DeleteKey(SavedAccessTokenKey);
                }
                PlayerPrefs.Save();
            }
        }

        /// <summary>
        /// Drops only the cached token, so the next read loads whatever is stored for the current
        /// server URL.
        /// </summary>
        public void Reset()
        {
            accessToken = null;
        }

        public void Clear()
        {
            accessToken = null;
            PlayerPrefs.DeleteKey(SavedAccessTokenKey);
            PlayerPrefs.Save();
        }

        public static IAccessTokenAccessor Instance
        {
            get
            {
                return Singleton<AccessTokenAccessor>.Instance;
            }
        }
    }
}
