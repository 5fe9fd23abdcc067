/*
 * Battle event with the performer, the participant set and a delay in ticks for starting a
 * full-screen skill.
 */
using System.Collections.Generic;

public class FullScreenSkillStartEvent : BattleEvent<FullScreenSkillStartEvent>
{
	public CardId performerCardId;
	public HashSet<CardId> participantCardIds;
	public int delayTicks;
}
