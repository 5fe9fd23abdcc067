using NetworkProtocol.Cards;

/// <summary>
/// One hero of the squad (or a friend's hero): its card, and stepping on to the next hero of the
/// squad.
/// </summary>
public class HeroWindow : ControlModal
{
	bool isFriendCard;

	public CardInstance card { get; private set; }

	public override bool IsStarted
	{
		get { return card != null; }
	}

	public void Init(CardInstance card, bool isFriendCard)
	{
		this.card = card;
		this.isFriendCard = isFriendCard;
	}

	/// <summary>
	/// Goes round the squad; a friend's hero has no next one.
	/// </summary>
	public void OnNextHero()
	{
		if (isFriendCard)
			return;
		var cards = R.profile.Deck.Cards;
		card = cards[(cards.IndexOf(card) + 1) % cards.Count];
	}
}
