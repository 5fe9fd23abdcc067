/*
 * Base classes for battle events that change a stat from one card to another, plus a
 * description-only event. Log and ToString build the inspector and log text for these events.
 */
using System.Linq;
using NetworkProtocol;
using NetworkProtocol.Cards;
using Balance;

using System;

#region Abstact stat change events
[Serializable]
public abstract class StatChangeEvent<T> : BattleEvent<T>, InspectableBattleEvent, ILogable, IStatChangeEvent where T : StatChangeEvent<T>
{
	public CardId performerCardId { get; set; }
	public CardId targetCardId { get; set; }
	public double value { get; set; }
	public bool phys { get; set; }
	public bool magic { get; set; }

	public virtual bool ignoreValue { get { return false; } }

	/// <summary>
	/// Builds rich-text log output. Each name is colored blue for an ally or red for an enemy, and
	/// stays empty and green when its card id is not found among allCards.
	/// </summary>
	public virtual string Log(BattleSimContext simContext)
	{
		var peformerName = string.Empty;
		var targetName = string.Empty;
		var performerColor = "green";
		var targetColor = "green";

		var performer = simContext.allCards.ToList().Find(x => x.id == performerCardId);
		if (performer != null)
		{
			peformerName = performer.cardInstance.card.name;
			performerColor = !simContext.IsEnemy(performer) ? "blue" : "red";
		}

		var target = simContext.allCards.ToList().Find(x => x.id == targetCardId);
		if (target != null)
		{
			targetName = target.cardInstance.card.name;
			targetColor = !simContext.IsEnemy(target) ? "blue" : "red";
		}

		return string.Format("<color=green> <color={3}>{0}</color> apply {1} to <color={4}>{2}</color></color>", peformerName, ToString(), targetName, performerColor, targetColor);
	}

	/// <summary>
	/// Strips "Apply" and "Event" from the type name. A type named ApplyArmorEvent with value 5
	/// prints "Armor:5", or just "Armor" when ignoreValue is set.
	/// </summary>
	public override string ToString()
	{
		if (ignoreValue)
			return GetType().Name.Replace("Apply", string.Empty).Replace("Event", string.Empty);
		return string.Format("{0}:{1}", GetType().Name.Replace("Apply", string.Empty).Replace("Event", string.Empty), value);
	}
}

[Serializable]
public abstract class StatChangeEventTemporary<T> : StatChangeEvent<T>, IStatChangeEventTemporary where T : StatChangeEventTemporary<T>
{
	public int ticks { get; set; }

	/// <summary>
	/// Keeps the full type name and adds the duration, with ticks converted to seconds, in
	/// parentheses after the value.
	/// </summary>
	public override string ToString()
	{
		if (ignoreValue)
			return GetType().Name;
		return string.Format("{0}:{1}(t{2})", GetType().Name, value, TickHelpers.TicksToSeconds(ticks));
	}
}

[Serializable]
public abstract class StatChangeEventExtended<T> : StatChangeEvent<T>, IStatChangeEventExtended where T : StatChangeEvent<T>
{
	public double[] values { get; set; }
}
[Serializable]
public abstract class StatChangeEventBehaviour<T> : StatChangeEvent<T>, IEventBehavourContainer where T : StatChangeEvent<T>
{
	/// <summary>
	/// Behaviour events ignore the value, so ToString prints only the name.
	/// </summary>
	public override bool ignoreValue { get { return true; } }
	public ISkillEventBehavour behaviour { get; set; }
	public SkillInstance skill { get; set; }
}
#endregion

#region Internal events.
/// <summary>
/// Adds no members to the stat change base.
/// </summary>
[Serializable]
[InspectorNameAttribute("Description")]
public class DescriptionEvent : StatChangeEvent<DescriptionEvent>
{

}
#endregion
