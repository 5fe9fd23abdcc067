/// <summary>
/// Abstract key-value store for strings, ints, floats and bools, with a Save step. The constructor
/// builds prefix as the name plus "_{0}", a format pattern with one placeholder; "prefs" becomes
/// "prefs_{0}".
/// </summary>
public abstract class LocalStorage {
    protected string prefix;

    public abstract string GetString(string name, string defaultValue = "");
    public abstract void SetString(string name, string value);

    public abstract int GetInt(string name, int defaultValue = 0);
    public abstract void SetInt(string name, int value);

    public abstract float GetFloat(string name, float defaultValue = 0f);
    public abstract void SetFloat(string name, float value);

    public abstract bool GetBool(string name, bool defaultValue = false);
    public abstract void SetBool(string name, bool value);

    public abstract void Save();

    public LocalStorage(string name) {
        prefix = name + "_{0}";
    }
}
