/// <summary>
/// Read-only runtime facts about the build and device: platform, app store, app version,
/// development and master-client flags, battle validation switch, device id, product name, update
/// server URL and emulated-server flag.
/// </summary>
public interface IRuntimeSettings
{
    Platform Platform
    {
        get;
    }

    AppStore AppStore
    {
        get;
    }

    System.Version AppVersion
    {
        get;
    }

    bool IsDevelopmentBuild
    {
        get;
    }

    bool IsMasterClient
    {
        get;
    }

    bool BattleValidationEnadbled
    {
        get;
    }

    string DeviceId
    {
        get;
    }

    string ProductName
    {
        get;
    }

    string UpdateServerUrl
    {
        get;
    }

    bool IsEmulatedServer
    {
        get;
    }
}
