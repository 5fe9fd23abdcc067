namespace Balance
{
	/// <summary>
	/// A fixed squad, e.g. for crusade auto tests.
	/// </summary>
	public class PresetDeck : BalanceObject<PresetDeck>
	{
		public BattleDetails.CardTemplate[] cards = new BattleDetails.CardTemplate[0];
	}
}
