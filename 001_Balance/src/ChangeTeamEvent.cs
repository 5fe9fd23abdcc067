using static Balance.GameSettings;

/// <summary>
/// <para>ISimEvent</para>
/// <para>Changes some hero team (Zodiak ability)</para> 
/// </summary> 
[InspectorName("ChangeTeam")]
public class ChangeTeamEvent : StatChangeEventTemporary<ChangeTeamEvent>, IAnimationContext
{
    /// <summary>
    /// Switching teams has no amount, so the value is not used.
    /// </summary>
    public override bool ignoreValue => true;
    /// <summary>
    /// Set when the team change animation is cut short.
    /// </summary>
    public bool isInterrupted { get; set; }
}
