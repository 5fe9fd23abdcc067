/// <summary>
/// Read-only view of a logging module's name, on/off switch and accepted level mask.
/// </summary>
public interface ILogModuleConfig
{
    string Name
    {
        get;
    }

    bool Enabled
    {
        get;
    }

    LogLevel LogLevels
    {
        get;
    }

}
