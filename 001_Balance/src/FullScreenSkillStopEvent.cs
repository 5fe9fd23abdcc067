/*
 * Battle event with the performer and participant set for stopping a full-screen skill.
 */
using System.Collections.Generic;

public class FullScreenSkillStopEvent : BattleEvent<FullScreenSkillStopEvent>
{
	public CardId performerCardId;
	public HashSet<CardId> participantCardIds;
}
