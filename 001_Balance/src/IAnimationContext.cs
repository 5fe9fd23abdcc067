/// <summary>
/// Declares a single read-write isInterrupted flag for implementers.
/// </summary>
public interface IAnimationContext
{
	bool isInterrupted { get; set; }
}
