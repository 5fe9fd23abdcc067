/// <summary>
/// LocalStorage that keeps nothing. Every setter and Save discard their input, and every getter
/// returns the empty value for its type (empty string, 0, 0f, false), ignoring the default that is
/// passed in.
/// </summary>
public class EmptyStorage : LocalStorage {
    public EmptyStorage(string name) : base(name) {
        
    }

    public override string GetString(string name, string defaultValue = "") {
        return string.Empty;
    }

    public override void SetString(string name, string value) {
        
    }

    public override int GetInt(string name, int defaultValue = 0) {
        return 0;
    }
    public override void SetInt(string name, int value) {
        
    }

    public override float GetFloat(string name, float defaultValue = 0f) {
        return 0f;
    }

    public override void SetFloat(string name, float value) {
        
    }

    public override bool GetBool(string name, bool defaultValue = false) {
        return false;
    }

    public override void SetBool(string name, bool value) {
        
    }
    
    public override void Save() {
        
    }
}
