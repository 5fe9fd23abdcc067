/*
 * Manages the player's hero cards: granting experience with level-ups, and adding new cards to the
 * deck. Both paths refresh the inventory's requirement cache and notify quests after changing the
 * profile.
 */
using System;
using System.Linq;
using Balance;
using NetworkProtocol.Cards;


namespace NetworkProtocol
{
	public class CardManager : ManagerBase
	{
		public CardManager(ILocalServicesEnvironment env) : base(env)
		{
		}

		// cardId - network id
		public void AddExp(int cardId, int amount)
		{
			// Resolves the network id to the deck's card instance, then goes through the instance
			// overload.
			AddExp (env.Profile.Deck.GetCardInstance (cardId), amount);
		}

		public void AddExp(CardInstance card, int amount)
		{
			if (amount < 0)
				throw new Exception ("[CardManager] exp negative value");

			int maxLevel = B.cardSettings.maxHeroLevel (env.Profile.Level);
			// Experience is added only while the card is not above the cap set by the team level.
			// When a friends experience buff is active at the trusted time, the amount is
			// multiplied and truncated to an int.
			if (card.Level <= maxLevel)
			{
			    if (B.gameSettings.friends.HasExperienceModifier(env.Profile.SocialFriends.ExpBuff, env.TrustedTime))
			    {
			        card.Exp += (int) (amount*B.gameSettings.friends.GetExperienceModifier(env.Profile.SocialFriends.ExpBuff));
			    }
			    else
			    {
			        card.Exp += amount;
			    }
			}


			int requiredExpirience = card.requiredExperience;

		    // Carries over surplus experience across levels. For example, with 100 required and
		    // 250 held, the card gains a level and keeps 150; if the next level needs 120, it
		    // gains another level and keeps 30. At the cap, experience is clamped to the
		    // requirement instead.
		    while (requiredExpirience <= card.Exp)
			{
				if (card.Level == maxLevel) 
				{
					card.Exp = requiredExpirience;
					break;
				}
				card.Exp -= requiredExpirience;
				card.Level += 1;
				card.UpdateStats ();
				requiredExpirience = card.requiredExperience;
				env.InventoryManager.UpdateCardRequirements (card);
				Statistics.GameProgress.CardLevelUp (card.card.name, card.Level);
			}

			env.QuestActions.OnProfileChange(env.Profile);
		}

		public void AddCard(Card card)
		{
			// if there is such card in collection then add amount of soul gems
			if (env.Profile.Deck.Cards.FindIndex(ci => ci.card == card) != -1) 
			{
				env.InventoryManager.AddSoulGem(card, B.itemSettings.soulGemsForHeroByStars[card.baseStars - 1]);
				return;
			}

			// A new card gets the deck's next network id and starts at level 1.
			var c = new CardInstance(env.Profile.Deck.NextNetworkId, card, 1);
			env.Profile.Deck.Cards.Add (c);

			env.SalesManager.OnAddCard(c);

			env.QuestActions.OnProfileChange(env.Profile);
			env.InventoryManager.UpdateCardRequirements (c);
			Statistics.GameProgress.AddCard (card.name, env.Profile.Deck.Cards.Count);
		}
	}
}
