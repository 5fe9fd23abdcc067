/// <summary>
/// Changes the target's hp by value, negative for a loss.
/// </summary>
public class ApplyHpEvent : StatChangeEvent<ApplyHpEvent>
{
}
