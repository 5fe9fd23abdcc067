/// <summary>
/// A window shown over a dark backdrop; it behaves as any other window.
/// </summary>
public class ControlWithDarkBack : ControlModal
{
}
