/// <summary>
/// Battle event carrying an on/off flag for auto play.
/// </summary>
public class SwitchAutoPlayEvent : BattleEvent<SwitchAutoPlayEvent>
{
    public bool enabled;

    public SwitchAutoPlayEvent() {}
}
