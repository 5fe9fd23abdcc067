using System.Collections.Generic;

//Запускается в догонку к посланному эвенту
public class DelayEvent : BattleEvent<DelayEvent>
{
	public BattleEvent battleEvent;
	public bool ignoreTimeScale;
	public int delayTicks;
	/// <summary>
	/// Cards that the delayed event concerns.
	/// </summary>
	public HashSet<CardId> cards;
}
