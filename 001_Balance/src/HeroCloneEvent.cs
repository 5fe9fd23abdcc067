/// <summary>
/// <para>ISimEvent</para>
/// <para>Used for several abilities, which change real hero-game view for a time (Borg, Arriane8, Violet8)</para>
/// </summary>
[InspectorName("Hero Clone/Real")]
public class HeroCloneEvent : StatChangeEvent<HeroCloneEvent>
{
   
}
