/*
 * A currency item has no rarity and cannot be traded or crafted. Its caption, countable caption
 * and description come from its currency type, not from the item name.
 */
using System.Linq;
using System;

namespace Balance
{
	public class CurrencyItem : Item
	{
		public NetworkProtocol.CurrencyType type;

		public override bool HasRarity { get { return false; } }
		public override bool CanBeTraded { get { return false; } }
		public override bool CanBeCrafted { get { return false; } }

		public override string Caption
		{
			get
			{
				switch (type)
				{
				// Coins and Crystals use fixed soft- and hard-currency keys.
				case NetworkProtocol.CurrencyType.Coins: return LC.T("soft_currency_caption");
				case NetworkProtocol.CurrencyType.Crystals: return LC.T("hard_curency_caption");
				// Any other type builds its key from the lowercased enum name plus _caption, so
				// each such type needs a matching localization entry.
				default:
					return LC.T(type.ToString().ToLowerInvariant() + "_caption");
				}
			}
		}

		public string CountableCaption
		{
			get
			{
				switch (type)
				{
					case NetworkProtocol.CurrencyType.Coins: return LC.T("soft_currency_countable_caption");
					case NetworkProtocol.CurrencyType.Crystals: return LC.T("hard_currency_countable_caption");
					default:
						return LC.T(type.ToString().ToLowerInvariant() + "_countable_caption");
				}
			}
		}

		public override string Description
		{
			get
			{
				switch (type)
				{
					case NetworkProtocol.CurrencyType.Coins: return LC.T("soft_currency_description");
					case NetworkProtocol.CurrencyType.Crystals: return LC.T("hard_currency_description");
					default:
						return LC.T(type.ToString().ToLowerInvariant() + "_description");
				}
			}
		}
	}
}
