/// <summary>
/// FullInspector lists the event in the editor under this path.
/// </summary>
[ FullInspector.InspectorName( "Heroes/Ettin/Ettin Rage" ) ]
public class EttinRageEvent : StatChangeEventExtended< EttinRageEvent >, IStatChangeEventTemporary, IAnimationContext
{
	public bool isInterrupted{ get; set; }
    public int ticks { get; set; }
}

[ FullInspector.InspectorName( "Heroes/Ettin/Defense rune" ) ]
public class DefenseRuneEvent : StatChangeEventExtended< DefenseRuneEvent >, IStatChangeEventTemporary
{
    public int ticks { get; set; }
}

public class DefenseRuneAnimationEvent : StatChangeEventTemporary< DefenseRuneAnimationEvent > {}

[ FullInspector.InspectorName( "Heroes/Ettin/Rune trap" ) ]
public class RuneTrapEvent : StatChangeEventExtended< RuneTrapEvent >, IStatChangeEventTemporary
{
	public bool isInterrupted{ get; set; }
    public int ticks { get; set; }
}

public class RuneTrapAnimationEvent : StatChangeEventTemporary< RuneTrapAnimationEvent >, IAnimationContext
{
	public bool isInterrupted { get; set; }
}

/// <summary>
/// Unlike the other inspector-named Ettin events, it is not IStatChangeEventTemporary and carries
/// no ticks.
/// </summary>
[ FullInspector.InspectorName( "Heroes/Ettin/Berserk skill" ) ]
public class BerserkSkillEvent : StatChangeEventExtended< BerserkSkillEvent > {}
