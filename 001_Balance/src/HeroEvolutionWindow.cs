/*
 * Shows a card before and after evolution. It sets both icons and fills three stat rows. Before
 * and After come from the card's base stats for its star count, while Plus is the difference in
 * the instance's primary stats.
 */
using UnityEngine;

public class HeroEvolutionWindow : ControlModal
{
	[SerializeField] protected CardIconButton iconBefore;
	[SerializeField] protected CardIconButton iconAfter;
	[SerializeField] protected CardStatChangeLine strength;
	[SerializeField] protected CardStatChangeLine intelligence;
	[SerializeField] protected CardStatChangeLine agility;

	public void Init(NetworkProtocol.Cards.CardInstance before, NetworkProtocol.Cards.CardInstance after)
	{
		iconBefore.Init(before);
		iconAfter.Init(after);

		// Base stats are indexed by star count minus one, so 1 star reads index 0.
		var statsBefore = before.card.baseStats[before.Stars - 1];
		var statsAfter = after.card.baseStats[after.Stars - 1];

		strength.Before = statsBefore.strength.ToString();
		strength.After = statsAfter.strength.ToString();
		// The format shows 2.5 as "(+2.5)" and -3 as "(-3.0)". Zero uses the first section and
		// becomes "(+0.0)".
		strength.Plus =
				(after.primaryStats.strength - before.primaryStats.strength).ToString("(+0.0);(-0.0)");

		intelligence.Before = statsBefore.intelligence.ToString();
		intelligence.After = statsAfter.intelligence.ToString();
		intelligence.Plus =
				(after.primaryStats.intelligence - before.primaryStats.intelligence).ToString("(+0.0);(-0.0)");

		agility.Before = statsBefore.agility.ToString();
		agility.After = statsAfter.agility.ToString();
		agility.Plus =
				(after.primaryStats.agility - before.primaryStats.agility).ToString("(+0.0);(-0.0)");
	}
}
