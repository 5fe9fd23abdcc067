/// <summary>
/// Declares a read-write IgnoreTimescale flag for implementers.
/// </summary>
public interface IIgnoreTimeScale
{
	bool IgnoreTimescale { get; set; }
}
