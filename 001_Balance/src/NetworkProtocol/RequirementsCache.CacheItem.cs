using System.Collections.Generic;
using NetworkProtocol.Cards;

namespace NetworkProtocol
{
	public partial class RequirementsCache
	{
		/// <summary>
		/// What the deck still needs of one equipment item: the cards waiting for it, how many
		/// items, and, once the item's fragment recipe is known, how many fragments.
		/// </summary>
		private class CacheItem
		{
			public List<CardInstance> cardList;
			public int itemCount;
			public int fragmentCount;
			/// <summary>
			/// Fragments per item; 0 until the first fragment of the item is seen.
			/// </summary>
			public int fragmentsInItem;
		}
	}
}
