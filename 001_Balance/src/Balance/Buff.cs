namespace Balance
{
	/// <summary>
	/// A boost a card can carry; card boost instances refer to it.
	/// </summary>
	public class Buff : BalanceObject<Buff>
	{
	}
}
