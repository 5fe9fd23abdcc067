/*
 * Pairs a settable ISkillEventBehavour with a settable SkillInstance.
 */
using Balance;
using NetworkProtocol.Cards;

public interface IEventBehavourContainer
{
	ISkillEventBehavour behaviour { get; set; }

	SkillInstance skill { get; set; }
}
