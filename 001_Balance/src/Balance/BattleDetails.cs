/*
 * Describes battle setups as editable data and turns them into decks. BattleDetails holds card
 * templates, a background and wave settings. Its GenerateDeck builds one CardInstance and a
 * matching CardState per template, with consecutive network ids. BattleDetailsObject wraps either
 * a standalone BattleDetails or a campaign wave so it can be used as a test asset.
 * BattleDetailsTutorial builds player and enemy decks from fully specified templates that carry
 * preset card states. Both deck builders unlock skills from B.cardSettings by comparing the card's
 * rarity with per-skill thresholds.
 */
using System.Collections.Generic;
using System;
using FullInspector;
using NetworkProtocol.Cards;
using Balance;

namespace Balance
{
    [Serializable]
	public class Background
	{
		public BattleBackgroundType type;
		public bool mirrrored;

		/// <summary>
		/// Two backgrounds are equal when both type and mirror flag match; GetHashCode combines the
		/// same two fields, so equal values hash alike.
		/// </summary>
		public override bool Equals (object obj)
		{
			var other = obj as Background;
			if (other == null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			return other.type == @type && other.mirrrored == @mirrrored;
		}

		public override int GetHashCode ()
		{
			return @type.GetHashCode () ^ @mirrrored.GetHashCode ();
		}
	}

	[Serializable]
	public class BattleDetails
	{
		[Serializable]
		public class CardTemplate
		{
			public Card card;
            public bool boss;

			/// <summary>
			/// These are not serialized, so after loading they hold these defaults (rarity 0, level
			/// 1, stars 1) unless code sets them.
			/// </summary>
			[NonSerialized] public int rarity;
			[NonSerialized] public int level = 1;
			[NonSerialized] public int stars = 1;

			/// <summary>
			/// networkId is -1 when none is given. Stats are recomputed only after rarity and stars
			/// are copied onto the instance, so they reflect all three template values.
			/// </summary>
			public CardInstance GenerateCardInstance(int networkId = -1)
			{
				var card = new CardInstance(networkId, this.card, this.level);
                card.Rarity = this.rarity;
                card.Stars = this.stars;
			    card.UpdateStats();
				return card;
			}
		}

		/// <summary>
		/// Looks up, via Find, the template whose boss flag is set.
		/// </summary>
		public CardTemplate boss { get {
			return cards.Find(c=>c.boss);
		}}

		[InspectorHideIf("infiniteCards")]
		public CardTemplate[] cards = new CardTemplate[0];

		public bool infiniteCards;

		[InspectorShowIf("infiniteCards")]
		public CardWavesGenerator cardWavesGenerator;

		public Background background;

		public BattleCutScene[] cutScenes;

		/// <summary>
		/// Card i gets network id generatedNetworkIdStart + i, so a start of 1000000 with three
		/// cards gives 1000000, 1000001 and 1000002. The level, stars and rarity arguments replace
		/// those of every template on the generated instances.
		/// </summary>
		public Deck GenerateDeck(int generatedNetworkIdStart, 
            int level, 
            int stars, 
            int rarity, 
            double hpModificator = 1)
		{
			var deck = new Deck();
			deck.Cards = new List<CardInstance>();
			deck.States = new List<CardState>();

		    var networkId = generatedNetworkIdStart;

			foreach (var card in cards)
			{
				var generatedCard = card.GenerateCardInstance(networkId);
			    generatedCard.Level = level;
                generatedCard.Stars = stars;
                generatedCard.Rarity = rarity;

                // Walks skill slots up to the shorter of the unlock table and the card's skill
                // list. A slot still at level 0 whose rarity threshold is reached gets the card
                // level minus that slot's cap, so level 30 with cap 10 gives 20. Skills already
                // above 0 keep their level.
                for(int ii = 0; ii < B.cardSettings.unlockSkillAtRarity.Length; ii++)
                {
                    if(ii >= generatedCard.Skills.Count)
                    {
                        break;
                    }

                    var unlockAt = B.cardSettings.unlockSkillAtRarity[ii];
                    if(generatedCard.Skills[ii].Level == 0 && generatedCard.Rarity >= unlockAt)
                    {
                        var cap = B.cardSettings.skillLevelCap[ii];
                        generatedCard.Skills[ii].Level = generatedCard.Level - cap;
                    }
                }

                // Stats are recomputed after the level, stars, rarity and skill changes so that
                // stats.hp below reflects them.
                generatedCard.UpdateStats();
				deck.Cards.Add(generatedCard);

				// Hp is the computed hp scaled by hpModificator and truncated, so 105 with 0.5
				// gives 52; mana always starts at 0 and the boss flag is copied from the template.
				var generatedState = new CardState
				{
					NetworkId = networkId,
					Hp = (int)(generatedCard.stats.hp * hpModificator),
					Mana = 0,
					Boss = card.boss,
				};
				deck.States.Add(generatedState);
				networkId++;
			}
			return deck;
		}
	}

    public class BattleDetailsObject : BalanceObject<BattleDetailsObject>
    {
        public enum TestType
        {
            Common,
            Campaign
        }

        /// <summary>
        /// type chooses which source GetCards reads, and the inspector shows only the fields of
        /// that source.
        /// </summary>
        [UnityEngine.SerializeField]
        private TestType type;
        [InspectorShowIf("type", TestType.Common)]
        public int rarity;
        [InspectorShowIf("type", TestType.Common)]
        public BattleDetails battleDetails;

        [UnityEngine.SerializeField]
        [InspectorShowIf("type", TestType.Campaign)]
        private CampaignLevel campaignLevel;
        [UnityEngine.SerializeField, UnityEngine.Range(0, 2)]
        [InspectorShowIf("type", TestType.Campaign)]
        private int wave;

        [InspectorShowIf("type", TestType.Common)]
        public int level = 1;
        [InspectorShowIf("type", TestType.Common)]
        public int stars = 1;

        /// <summary>
        /// Campaign mode builds the selected wave (0 to 2 in the inspector) with the campaign
        /// level's level, stars and rarity. Common mode uses the fields here. Network ids start at
        /// 1000000 in both modes.
        /// </summary>
        public List<CardInstance> GetCards()
        {
            if(type == TestType.Campaign)
            {
                return campaignLevel.waves[wave].GenerateDeck(1000000, campaignLevel.level, campaignLevel.stars, campaignLevel.rarity).Cards;
            }
            return battleDetails.GenerateDeck(1000000, level, stars, rarity).Cards;
        }    
    }

    public class BattleDetailsTutorial 
    {
        public class TutorialCardTemplate 
        {
            public Card card;
		    public int level;
            public int stars;
            public int rarity;
            public NetworkProtocol.Cards.CardState state;
        }

        public Background background;
	    public TutorialCardTemplate[] playerCards;
        public TutorialCardTemplate[] enemyCards;
        public int randomSeed = 100;

		public Deck GeneratePlayerDeck()
		{
			return GenerateDeck(playerCards);
		}

		public Deck GenerateEnemyDeck()
		{
			return GenerateDeck(enemyCards);
		}

		/// <summary>
		/// Unlike BattleDetails.GenerateDeck, network ids come from each template's state, and
		/// every slot whose rarity threshold is reached is set, even if its level is already above
		/// 0.
		/// </summary>
		private Deck GenerateDeck (TutorialCardTemplate[] cards)
		{
			var deck = new Deck ();
			deck.Cards = new List<CardInstance>();
			deck.States = new List<CardState>();

			foreach (var card in cards)
			{
				var generatedCard = new CardInstance (card.state.NetworkId, card.card, card.level);
				generatedCard.Rarity = card.rarity;
                generatedCard.Stars = card.stars;
                
                for(int ii = 0; ii < B.cardSettings.unlockSkillAtRarity.Length; ii++)
                {
                    if(ii >= generatedCard.Skills.Count)
                    {
                        break;
                    }

                    var unlockAt = B.cardSettings.unlockSkillAtRarity[ii];
                    if(generatedCard.Rarity >= unlockAt)
                    {
                        var cap = B.cardSettings.skillLevelCap[ii];
                        generatedCard.Skills[ii].Level = generatedCard.Level - cap;
                    }
                }
				generatedCard.UpdateStats();
				deck.Cards.Add(generatedCard);

				// The template's state is copied so the template itself stays unchanged; an Hp of
				// 0 means the card starts with its full computed hp.
				var generatedState = card.state.Copy();
				if (generatedState.Hp == 0)
				{
					generatedState.Hp = generatedCard.stats.hp;
				}
				deck.States.Add(generatedState);
			}
			// The caller gets a copy of the assembled deck, not the deck built here.
			return deck.Copy();
		}
    }

    public class BattleDetailsTutorialObject : BalanceObject<BattleDetailsTutorialObject>
    {
	    public BattleDetailsTutorial battleDetails;
    }
}
