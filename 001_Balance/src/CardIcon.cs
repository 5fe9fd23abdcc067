/*
 * Fills a card icon's visuals from a card instance and, if given, its battle state (health, mana,
 * death). Setting the card first resets the state widgets to hidden, and then draws the icon,
 * caption, level, max-level marker, rarity frame and stars. Setting the state afterwards shows the
 * HP and mana bars as fractions and marks dead cards. Every optional widget is null-checked, so
 * one prefab can leave any of them out. deckCard packs the current card and state back into a
 * Deck.Card.
 */
using UnityEngine.UI;
using UnityEngine;
using Balance;
using NetworkProtocol.Cards;
using static NetworkProtocol.Cards.Deck;
using NetworkProtocol.Inventory;
using NetworkProtocol.Shops;

public class CardIcon : MonoBehaviour {
	public Image icon;
}

public class CardIconButton : CardIcon {
	public CustomButton button;

    [SerializeField] protected Text cardName;

	[SerializeField]
	protected GameObject[] rarityFrames;
	[SerializeField]
	protected Slider hpSlider;
	[SerializeField]
	protected Slider manaSlider;
	[SerializeField]
	protected GameObject[] stars;
	[SerializeField]
	protected Text level;
	[SerializeField]
	protected GameObject death;

    [SerializeField]
    protected Image maxLevelImage;

	[System.NonSerialized]
	CardInstance _card;
	[System.NonSerialized]
	CardState _cardState;

	/// <summary>
	/// The card is set before the state on purpose, because the state setter reads
	/// card.stats.maxHp. A null state leaves the previous state and its widgets as they were.
	/// </summary>
	public void Init(CardInstance card, CardState cardState = null)
	{
		this.card = card;
        if (cardState != null)
        {
            this.cardState = cardState;
        }
	}

    public void Init(Balance.BattleDetails.CardTemplate card, CardState cardState = null)
    {
        // Builds a card instance from a balance template with -1 as the argument and passes it to
        // the main Init.
        Init(card.GenerateCardInstance(-1), cardState);
    }

	public void Close()
	{
		Destroy(gameObject);
	}

	public CardInstance card
	{
		get
		{ 
			return _card;
		}
		private set
		{
			_card = value;
			if (hpSlider != null)
			{
                hpSlider.gameObject.SetActive(false);
			}
			if (manaSlider != null)
			{
                manaSlider.gameObject.SetActive(false);
			}
			if (death != null)
			{
				death.SetActive(false);
			}
			icon.sprite = _card.detail.icon;
		    if (cardName != null)
		    {
                cardName.text = _card.card.Caption;
		    }
            if (level != null)
            {
                // The max-level marker shows only when the card is at the hero level cap for the
                // player's current profile level and its experience equals the amount required.
                if (_card.Level == B.cardSettings.maxHeroLevel(R.profile.Level) && _card.Exp == _card.requiredExperience)
                {
                    if (maxLevelImage != null)
                        maxLevelImage.SetActive(true);
                }
                else if (maxLevelImage != null)
                    maxLevelImage.SetActive(false);

                level.text = _card.Level.ToString();
            }
			if (rarityFrames != null)
				for (int i = 0; i < rarityFrames.Length; i++)
				{
					// Only the frame whose index equals the rarity is turned on. For example,
					// rarity 2 lights rarityFrames[2].
					rarityFrames[i].SetActive(i == _card.Rarity);
				}
			if (stars != null)
				for (int i = 0; i < stars.Length; i++)
				{
					// The first Stars objects are turned on. For example, 3 stars with 5 objects
					// activates indices 0 to 2.
					stars[i].SetActive(i < _card.Stars);
				}
		}
	}

	public CardState cardState
	{
		get
		{ 
			return _cardState;
		}
		private set
		{
			_cardState = value;
			if (hpSlider != null && card != null)
			{
				hpSlider.gameObject.SetActive(true);
				// HP is shown as a 0 to 1 fraction. For example, Hp 50 with maxHp 200 gives 0.25.
				hpSlider.value = _cardState.Hp  / (float)card.stats.maxHp;
				hpSlider.maxValue = 1;
				if (_cardState.Hp == 0)
				{
					hpSlider.SetActive(false);
				}
			}
			if (manaSlider != null)
			{
				manaSlider.gameObject.SetActive(true);
                manaSlider.value = _cardState.Mana / (float)B.cardSettings.requiredMana;
				manaSlider.maxValue = 1;
				// With zero HP both bars are hidden and the death marker is shown. The death
				// marker is only ever turned on here; the card setter turns it off.
				if (_cardState.Hp == 0)
				{
					manaSlider.SetActive(false);
				}
			}
			if (death != null)
			{
				if (_cardState.Hp == 0)
				{
					death.SetActive(true);
				}
			}
		}
	}

	public Deck.Card deckCard
	{
		get{
			return new Deck.Card()
			{
				instance = card,
				state = cardState
			};
		}
	}
}
