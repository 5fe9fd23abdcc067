namespace Balance
{
	/// <summary>
	/// Extra data a skill parameter hands to the battle events it generates; each event type that
	/// takes one casts it to its own behaviour class.
	/// </summary>
	public interface ISkillEventBehavour
	{
	}
}
