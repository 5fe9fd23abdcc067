/*
 * Battle tutorial action that adds to or multiplies single stats of the listed cards in the
 * tutorial battle, or scales all their stats at once. Null card or mod arrays make the player
 * return without change, and an unknown modification type throws.
 */
using System;
using FullInspector;

namespace Balance.TutorialActions {
	[InspectorDropdownName("Battle/Modify Card Stats")]
	public class CardStatsModify : RepeatableTutorialAction {
		public CardId[] cardIds;
		public Modification[] mods;

		public class Modification {
			public enum Type {
				Add,
				Mult,
				MultAll
			}

			public Type type;

			/// <summary>
			/// statType is unused by MultAll, so the inspector hides it.
			/// </summary>
			[InspectorHideIf("type", Type.MultAll)]
			public StatType statType;
			
			public double value;
		}
	}

	public class CardStatsModifyPlayer : TutorialActionSimplePlayer<CardStatsModify> {
		public override void PlayAction(CardStatsModify action) {
			if (action.mods == null || action.cardIds == null) {
				return;
			}

			foreach (var cardId in action.cardIds) {
				var tutorialBattleField = R.battleController.TutorialBattleField;
				var battleCard = tutorialBattleField.battleSimContext.GetBattleCard(cardId);
				// Mods run in array order for each card, so order changes the result. On a stat of
				// 5, Add 10 then Mult 2 gives 30, while Mult 2 then Add 10 gives 20.
				foreach (var mod in action.mods) {
					switch (mod.type) {
						case CardStatsModify.Modification.Type.Add:
							battleCard.stats.AddStat(mod.statType, mod.value);
							break;
						case CardStatsModify.Modification.Type.Mult:
							battleCard.stats.MultStat(mod.statType, mod.value);
							break;
						case CardStatsModify.Modification.Type.MultAll:
							battleCard.stats = battleCard.stats * mod.value;
							break;
						default:
							throw new Exception("Unknown stat modify type");
					}
				}
			}
		}
	}


}
