/// <summary>
/// One method receiving a LogEvent by reference to show its details.
/// </summary>
public interface IReporterUI
{
	void ShowReporterLogDetails(ref LogEvent log);
}
