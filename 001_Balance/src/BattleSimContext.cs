/*
 * Holds the state of one battle: the player and enemy card lists, card id allocation, a card
 * lookup cache, a counter that pauses time during full-screen skills, the completion check, and
 * skill target selection. Cards enter a team through AddPlayerCard, AddEnemyCard or ChangeTeam.
 * Each of these calls OnCardAdded, which refreshes the card's team status and raises maxCardId. As
 * a result, nextCardId hands out ids above every card added so far. GetSkillTargets gathers
 * attackable cards and narrows them with the skill's filter conditions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Random = System.Random;

public class BattleSimContext : SimContext
{
	public bool autoUseSkill;
	public bool fullAutoBattle;
	public bool finalStage;

	public List<BattleCard> playerCards = new List<BattleCard>();
	public List<BattleCard> enemyCards = new List<BattleCard>();
	public StateRandom random;
	private CardId maxCardId;
	public StateHolders stateHolder = new StateHolders();
	public double endLevelRegenerationCoeff = 1.0;
    public Balance.CardWavesGenerator wavesGenerator;
    public int currentGeneratedWave;
    private int fullScreenSkillLevel;
    private bool forceRestoredTimeScale;

    public bool enemiesActivateFullScreenSkills;
    public bool playerFieldRelative;
    public Balance.PatronType patron;
    public List<NetworkProtocol.Battle.CardDrop> cardDrop;
    public int coins;
    public int loot;
    public NetworkProtocol.Battle.BattleResultCode battleResult;
    public Dictionary<CardId, int> appliedDamage = new Dictionary<CardId, int>();

	public bool IsAutoBattle
	{
		get { return fullAutoBattle || autoUseSkill; }
	}

	/// <summary>
	/// Each read increments the id and returns it, so two reads give two different ids. For
	/// example, after cards 3 and 7 are added, reads return 8 and then 9.
	/// </summary>
	public CardId nextCardId
	{
		get
		{
			maxCardId = maxCardId + 1;
			return maxCardId;
		}
	}

	private void OnCardAdded(BattleCard card)
    {
		card.UpdateTeamStatus(this);
        if (maxCardId < card.id) maxCardId = card.id;
    }

	public void AddPlayerCard(BattleCard card)
	{
		playerCards.Add(card);
		OnCardAdded(card);
	}

	public void AddEnemyCard(BattleCard card)
	{
		enemyCards.Add(card);
		OnCardAdded(card);
	}

	/// <summary>
	/// Branches on the side the card held before the move. OnCardAdded then refreshes its team
	/// status for the new side.
	/// </summary>
	public void ChangeTeam(BattleCard card)
	{
		if (card.IsPlayerCard)
		{
			enemyCards.Add(card);
			playerCards.Remove(card);
		}
		else
		{
			playerCards.Add(card);
			enemyCards.Remove(card);
		}
		OnCardAdded(card);
	}

	public IEnumerable<BattleCard> allCards
	{
		get { return playerCards.Concat(enemyCards); }
	}

    /// <summary>
    /// Updates full screen state and returns true, is state has been changed.
    /// </summary>
    public bool FullScreenSkillUpdate(bool enabled)
    {
        // Works as a nesting counter. Only the first enable (0 to 1) pauses time, and only the
        // last disable (1 to 0) resumes it. For example, enable, enable, disable returns true,
        // false, false, and timescale stays 0.
        if (enabled)
        {
            fullScreenSkillLevel++;
            if (fullScreenSkillLevel == 1)
            {
                if (!forceRestoredTimeScale) timescale = 0;
                return true;
            }
        }
        else
        {
            fullScreenSkillLevel--;
            if (fullScreenSkillLevel == 0)
            {
                if (!forceRestoredTimeScale) timescale = 1;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Sets timescale to 1 and stops FullScreenSkillUpdate from changing it later. The counter
    /// keeps counting, and nothing in this class clears the flag.
    /// </summary>
    public void ForceRestoreTimeScale()
    {
        timescale = 1;
        forceRestoredTimeScale = true;
    }

    public bool IsBattleCompleted
    {
        get
        {
            // The battle is complete once the tick passes 600 seconds' worth of ticks, or once a
            // result other than incomplete has been set.
            return tick > TickHelpers.SecondsToTicks(600) || battleResult != NetworkProtocol.Battle.BattleResultCode.kIncomplete;
        }
    }

    /// <summary>
    /// Entries are never removed. A card that changes team is still the same object, so its cached
    /// entry stays valid.
    /// </summary>
    private Dictionary<CardId, BattleCard> cardCache = new Dictionary<CardId, BattleCard>();

    public BattleCard GetBattleCard(CardId cardId)
    {
        BattleCard battleCard;
        if (cardCache.TryGetValue(cardId, out battleCard)) return battleCard;

        foreach (var card in allCards)
        {
            if (card.id == cardId)
            {
                cardCache[cardId] = card;
                return card;
            }
        }
        // Reached only when no card in either list has this id.
        throw new ArgumentOutOfRangeException("Invalid cardId: " + cardId);
    }

	public List<BattleCard> GetAllies(BattleCard card)
	{
		// Side is decided by whether the card is in enemyCards, so a card in neither list is
		// treated as a player card.
		return IsEnemy(card) ? enemyCards : playerCards;
	}

    public List<BattleCard> GetRivals(BattleCard card)
    {
        return IsEnemy(card) ? playerCards : enemyCards;
    }

	public bool IsEnemy(BattleCard card)
	{
		return enemyCards.Find(c => c == card) != null;
	}

	public bool IsPlayer(BattleCard card)
	{
		return playerCards.Find(c => c == card) != null;
	}

	/// <summary>
	/// Counts living allies with the same range, and includes the card itself if it is alive.
	/// </summary>
	public int GetCardsCountOnSameLine(BattleCard card)
	{
		var range = 0;
		foreach (var c in GetAllies(card).Alive())
		{
			if (c.cardInstance.card.range == card.cardInstance.card.range) range++;
		}
		return range;
	}

	public int GetCardOrderInLine(BattleCard card)
	{
		// Gives the card's zero-based position among living allies with its range, in list order.
		// If the card is absent or dead, debug builds throw; other builds log and return the last
		// index seen.
		var rangeIndex = -1;
		foreach (var c in GetAllies(card).Alive())
		{
			if (c.cardInstance.card.range == card.cardInstance.card.range) rangeIndex++;
			if (c == card) return rangeIndex;
		}
        if (UnityEngine.Debug.isDebugBuild)
            throw new ApplicationException("Incorrect order in line for card: " + card.cardInstance.card.name);
        Log.e("Incorrect order in line for card: {0}", card.cardInstance.card.name);
		return rangeIndex;
	}

	public CardId[] GetSkillTargets(NetworkProtocol.Cards.SkillInstance skillInstance, BattleCard performerCard, BattleCard triggerCard)
	{
	    var skill = skillInstance.skill;
        // A custom performer always targets only the trigger card.
        if (skill.skillPerformer is Balance.CustomSkillPerformer)
        {
            return new[] { triggerCard.id };
        }

        CardId[] skillTargets = null;
		if (skill.filterConditions == null || skill.filterConditions.Length == 0)
		{
			skillTargets = new[] { triggerCard.id };
		}
		else
		{
			var possibleTargets = new List<BattleCard>();
            foreach (var card in allCards)
            {
                if (card.IsAttackable)
                {
                    // Skills with a Permanent trigger may also target attackable cards that are
                    // not on the battlefield.
                    var shouldAddCard = skill.trigger == Balance.SkillCastTrigger.Permanent ||
                        card.OnBattlefield;
                    if (shouldAddCard)
                    {
                        possibleTargets.Add(card);
                    }
                }
            }
			// Each condition narrows the list in place, in order, and the loop stops once no
			// candidates remain.
			foreach (var skillCondition in skill.filterConditions)
			{
				if (possibleTargets.Count == 0) break;
				skillCondition.Filter(this, performerCard, triggerCard, possibleTargets);
			}
			// Returns null rather than an empty array when no target survives the filters.
			if (possibleTargets.Count == 0) return null;
			skillTargets = possibleTargets.Select(c => c.id).ToArray();
		}
		return skillTargets;
	}

	public class StateHolders
	{
		public Dictionary<object, object> states = new Dictionary<object, object>();
		public HashSet<Balance.Skill> customSkillPerformerLocks = new HashSet<Balance.Skill>();
	}
}

/// <summary>
/// Each helper builds a new list with FindAll and leaves the source list unchanged.
/// </summary>
public static class BattleCardsExtensions
{
	public static List<BattleCard> ReachableToAttack(this List<BattleCard> cards)
	{
		return cards.FindAll(c => c.IsReachable);
	}

	public static List<BattleCard> Attackable(this List<BattleCard> cards)
	{
		return cards.FindAll(c => c.IsAttackable);
	}

	public static List<BattleCard> Alive(this List<BattleCard> cards)
	{
		return cards.FindAll(c => !c.IsDead);
	}

	public static List<BattleCard> HasTags(this List<BattleCard> cards, Balance.CardTag[] tags)
	{
		return cards.FindAll(c => c.HasTags(tags));
	}
}
