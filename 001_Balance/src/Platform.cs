/// <summary>
/// Platform enum for current rumtime platform
/// </summary>
public enum Platform
{
    Windows,
    OSX,
    iOS,
    Android,
    Linux,
    WebGL,
    WebPlayer,
    WinStore,
    WinPhone,
    BlackBerry,
    Tizen,
    PSP2,
    PS3,
    PS4,
    PSM,
    Xbox360,
    XboxOne,
    SamsungTV,
    /// <summary>
    /// Unknown is pinned to 1000, so adding platforms before it never changes its numeric value.
    /// </summary>
    Unknown = 1000
}
