/*
 * Keeps build and device settings as serialized fields of a singleton asset and exposes them
 * read-only through IRuntimeSettings. Most properties return their field unchanged, while
 * AppVersion parses its text on every read and DeviceId comes from the running device, not the
 * asset.
 */
using UnityEngine;

/// <summary>
/// Build and device settings, loaded from the RuntimeSettings asset in Resources.
/// </summary>
public class RuntimeSettings : SingletonScriptableObject<RuntimeSettings>, IRuntimeSettings
{
    /// <summary>
    /// These initial values apply only where the asset stores no value of its own.
    /// </summary>
    [SerializeField] private Platform platform = Platform.Linux;
    [SerializeField] private AppStore appStore = AppStore.Generic;
    [SerializeField] private string appVersion = "1.0.0";
    [SerializeField] private bool isDevelopmentBuild;
    [SerializeField] private bool isMasterClient;
    [SerializeField] private bool battleValidationEnabled;
    [SerializeField] private string productName;
    [SerializeField] private string updateServerUrl;
    [SerializeField] private bool isEmulatedServer;

    public Platform Platform { get { return platform; } }
    public AppStore AppStore { get { return appStore; } }
    /// <summary>
    /// A new Version is parsed on each read: "1.0.0" gives 1, 0, 0; text with a single part, such
    /// as "1", throws.
    /// </summary>
    public System.Version AppVersion { get { return new System.Version(appVersion); } }
    public bool IsDevelopmentBuild { get { return isDevelopmentBuild; } }
    public bool IsMasterClient { get { return isMasterClient; } }
    public bool BattleValidationEnadbled { get { return battleValidationEnabled; } }
    /// <summary>
    /// This is read from SystemInfo on each call, so it differs per device.
    /// </summary>
    public string DeviceId { get { return SystemInfo.deviceUniqueIdentifier; } }
    public string ProductName { get { return productName; } }
    public string UpdateServerUrl { get { return updateServerUrl; } }
    public bool IsEmulatedServer { get { return isEmulatedServer; } }
}
