namespace Balance
{
	/// <summary>
	/// Order of cards in a squad by range; callers sort by it descending, so melee comes first,
	/// then middle, then long.
	/// </summary>
	[System.Serializable]
	public class RangeOrdering
	{
		public int GetCardSortingOrder(Card card)
		{
			return -(int)card.range;
		}
	}
}
