using System.Collections.Generic;
using NetworkProtocol.Cards;

namespace Balance
{
	/// <summary>
	/// A skill whose events can be built for a level alone, without the hero's skill instance.
	/// </summary>
	public class ActiveSkill : Skill
	{
		/// <summary>
		/// One event per parameter for each target, targets in order. The flags are kept for
		/// callers that build previews; every parameter event is visible, so they change nothing.
		/// </summary>
		public BattleEvent[] GetDamageEvents(BattleSimContext battleSimContext, int level, CardId performerCardId, CardId[] targetCardIds,
			bool preview, bool includeSecretVisualEvents)
		{
			var skillInstance = new SkillInstance { SkillRef = this, Level = level };
			var events = new List<BattleEvent>();
			foreach (var targetCardId in targetCardIds)
			{
				foreach (var param in parameters)
				{
					events.Add(param.GenerateEvent(battleSimContext, performerCardId, targetCardId, skillInstance));
				}
			}
			return events.ToArray();
		}
	}
}
