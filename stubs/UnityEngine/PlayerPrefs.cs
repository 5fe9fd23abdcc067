// Stand-in for the Unity engine: PlayerPrefs, kept in Application.persistentDataPath + "/PlayerPrefs.json"
// ({"key": ["int"|"float"|"string", "value"]}), written at each change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Values live in a dictionary that is read lazily from the JSON file and reloaded whenever the
    /// file path changes. Each Set, and each DeleteKey that removes a key, rewrites the whole file,
    /// while Unity writes only on Save or on quit.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string[]> prefs;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        // Read again when the tests move persistentDataPath.
        static Dictionary<string, string[]> Prefs
        {
            get
            {
                if (prefs == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    prefs = File.Exists(loadedFrom)
                        ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(loadedFrom))
                        : new Dictionary<string, string[]>();
                }
                return prefs;
            }
        }

        static string Get(string key, string type)
        {
            string[] entry;
            return Prefs.TryGetValue(key, out entry) && entry[0] == type ? entry[1] : null;
        }
        static void Set(string key, string type, string value)
        {
            Prefs[key] = new[] { type, value };
            Save();
        }

        public static int GetInt(string key, int defaultValue) { var v = Get(key, "int"); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
        public static void SetInt(string key, int value) { Set(key, "int", value.ToString(CultureInfo.InvariantCulture)); }
        public static float GetFloat(string key, float defaultValue) { var v = Get(key, "float"); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture)); }
        public static string GetString(string key) { return Get(key, "string") ?? ""; }
        public static void SetString(string key, string value) { Set(key, "string", value); }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
        public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs)); }
    }
}
