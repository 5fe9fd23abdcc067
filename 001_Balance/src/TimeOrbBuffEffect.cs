/// <summary>
/// Body-part hero effect with no behavior of its own; TimeOrbHeroEffect finds it by type.
/// </summary>
public class TimeOrbBuffEffect : CommonHeroEffect
{
}
