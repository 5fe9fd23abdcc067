/*
 * Battle tutorial action that changes the mana rate coefficients of the listed cards in the
 * tutorial battle. The player applies every modification, in array order, to every card. Null
 * arrays make it return without change, and an unknown type throws.
 */
using System;
using FullInspector;

namespace Balance.TutorialActions {
	[InspectorDropdownName("Battle/Modify Card Mana Rate")]
	public class CardManaRateModify : RepeatableTutorialAction {
		public CardId[] cardIds;
		public Modification[] mods;

		public class Modification {
			public enum Type {
				Add,
				Mult,
				MultAll,
				Set
			}

			public Type type;

			/// <summary>
			/// MultAll scales the whole coefficient set and ignores coefType, so the inspector
			/// hides it.
			/// </summary>
			[InspectorHideIf("type", Type.MultAll)]
			public ManaRateCoefs.CoefType coefType;
			
			public double value;
		}
	}

	public class CardManaRateModifyPlayer : TutorialActionSimplePlayer<CardManaRateModify> {
		public override void PlayAction(CardManaRateModify action) {
			if (action.mods == null || action.cardIds == null) {
				return;
			}

			foreach (var cardId in action.cardIds) {
				var tutorialBattleField = R.battleController.TutorialBattleField;
				var battleCard = tutorialBattleField.battleSimContext.GetBattleCard(cardId);
				foreach (var mod in action.mods) {
					switch (mod.type) {
						case CardManaRateModify.Modification.Type.Add:
							battleCard.manaRateCoefs.AddCoef(mod.coefType, mod.value);
							break;
						case CardManaRateModify.Modification.Type.Mult:
							battleCard.manaRateCoefs.MultCoef(mod.coefType, mod.value);
							break;
						case CardManaRateModify.Modification.Type.MultAll:
							// MultAll replaces manaRateCoefs with the product of the whole set and
							// value.
							battleCard.manaRateCoefs = battleCard.manaRateCoefs * mod.value;
							break;
						case CardManaRateModify.Modification.Type.Set:
							// Set has no call of its own: the coefficient is multiplied by 0 and
							// then value is added. For example, 3 becomes 0, then 5 for a value of
							// 5.
							battleCard.manaRateCoefs.MultCoef(mod.coefType, 0);
							battleCard.manaRateCoefs.AddCoef(mod.coefType, mod.value);
							break;
						default:
							throw new Exception("Unknown mana rate modify type");
					}
				}
			}
		}
	}


}
