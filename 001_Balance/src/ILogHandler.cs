/// <summary>
/// Receiver for a log message together with its Log.Type and a file information string.
/// </summary>
public interface ILogHandler
{
	void Handle(string msg, Log.Type type, string fileInfo);
}
