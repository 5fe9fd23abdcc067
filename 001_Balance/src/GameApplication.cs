/*
 * Static getters for the build's version, identifier, platform and store; each reads
 * RuntimeSettings or the engine again on every call.
 */
using UnityEngine;

/// <summary>
/// The build's identity, read from the runtime settings.
/// </summary>
public class GameApplication
{
    /// <summary>
    /// Version prints three version fields and ShortVersion prints two.
    /// </summary>
    public static string Version { get { return RuntimeSettings.Instance.AppVersion.ToString(3); } }
    public static string ShortVersion { get { return RuntimeSettings.Instance.AppVersion.ToString(2); } }
    public static string AppIdentifier { get { return Application.identifier; } }
    public static Platform Platform { get { return RuntimeSettings.Instance.Platform; } }
    public static AppStore AppStore { get { return RuntimeSettings.Instance.AppStore; } }
}
