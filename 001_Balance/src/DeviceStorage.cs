using UnityEngine;

/// <summary>
/// Per-device storage in PlayerPrefs, its keys prefixed with the storage's name.
/// </summary>
public class DeviceStorage : LocalStorage {
    /// <summary>
    /// The name fills the prefix's format placeholder, which keeps one storage's keys apart from
    /// another's.
    /// </summary>
    public DeviceStorage(string name) : base(name) {
    }

    private string Key(string name) {
        return string.Format(prefix, name);
    }

    public override string GetString(string name, string defaultValue = "") {
        return PlayerPrefs.HasKey(Key(name)) ? PlayerPrefs.GetString(Key(name)) : defaultValue;
    }

    public override void SetString(string name, string value) {
        PlayerPrefs.SetString(Key(name), value);
    }

    public override int GetInt(string name, int defaultValue = 0) {
        return PlayerPrefs.GetInt(Key(name), defaultValue);
    }

    public override void SetInt(string name, int value) {
        PlayerPrefs.SetInt(Key(name), value);
    }

    public override float GetFloat(string name, float defaultValue = 0f) {
        return PlayerPrefs.GetFloat(Key(name), defaultValue);
    }

    public override void SetFloat(string name, float value) {
        PlayerPrefs.SetFloat(Key(name), value);
    }

    /// <summary>
    /// Kept as an int, 1 or 0; any non-zero stored value reads as true.
    /// </summary>
    public override bool GetBool(string name, bool defaultValue = false) {
        return GetInt(name, defaultValue ? 1 : 0) != 0;
    }

    public override void SetBool(string name, bool value) {
        SetInt(name, value ? 1 : 0);
    }

    /// <summary>
    /// Writes pending changes to disk now rather than only when the application quits.
    /// </summary>
    public override void Save() {
        PlayerPrefs.Save();
    }
}
