/// <summary>
/// Plain mutable implementation of IIgnoreTimeScale that keeps the flag in an auto-property.
/// </summary>
public class IgnoreTimeScaleContext : IIgnoreTimeScale {
    public bool IgnoreTimescale { get; set; }
}
