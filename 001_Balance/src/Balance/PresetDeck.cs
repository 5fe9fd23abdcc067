namespace Balance
{
	/// <summary>
	/// A fixed squad, e.g. for crusade auto tests.
	/// </summary>
	public class PresetDeck : BalanceObject<PresetDeck>
	{
		public BattleTestAutoStart.CardTemplate[] cards = new BattleTestAutoStart.CardTemplate[0];
	}
}
