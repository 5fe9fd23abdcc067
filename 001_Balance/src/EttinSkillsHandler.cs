[ Inspector.InspectorName( "Heroes/Ettin/Ettin Rage" ) ]
public class EttinRageEvent : StatChangeEventExtended< EttinRageEvent >, IStatChangeEventTemporary, IAnimationContext
{
	public bool isInterrupted{ get; set; }
    public int ticks { get; set; }
}

[ Inspector.InspectorName( "Heroes/Ettin/Defense rune" ) ]
public class DefenseRuneEvent : StatChangeEventExtended< DefenseRuneEvent >, IStatChangeEventTemporary
{
    public int ticks { get; set; }
}

public class DefenseRuneAnimationEvent : StatChangeEventTemporary< DefenseRuneAnimationEvent > {}

[ Inspector.InspectorName( "Heroes/Ettin/Rune trap" ) ]
public class RuneTrapEvent : StatChangeEventExtended< RuneTrapEvent >, IStatChangeEventTemporary
{
	public bool isInterrupted{ get; set; }
    public int ticks { get; set; }
}

public class RuneTrapAnimationEvent : StatChangeEventTemporary< RuneTrapAnimationEvent >, IAnimationContext
{
	public bool isInterrupted { get; set; }
}

[ Inspector.InspectorName( "Heroes/Ettin/Berserk skill" ) ]
public class BerserkSkillEvent : StatChangeEventExtended< BerserkSkillEvent > {}
