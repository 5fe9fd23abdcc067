using System.Collections.Generic;

namespace NetworkProtocol.Cards
{
  /// <summary>
  /// A squad of heroes with optional per-hero battle states (hp and mana carried between
  /// battles). States are matched to heroes by network id.
  /// </summary>
  public partial class Deck
  {
    /// <summary>
    /// A hero paired with its state; a hero without one gets a default state, not kept in the deck.
    /// Two are equal when they hold the same hero (by network id), whatever their states.
    /// </summary>
    public class Card
    {
      public CardInstance instance;
      public CardState state;

      public override bool Equals(object obj)
      {
        var other = obj as Card;
        return other != null && instance.NetworkId == other.instance.NetworkId;
      }

      public override int GetHashCode()
      {
        return instance.NetworkId;
      }
    }

    public List<Card> CardsWithStates
    {
      get
      {
        var list = new List<Card>();
        if (Cards == null)
          return list;
        foreach (var c in Cards)
          list.Add(new Card { instance = c, state = GetCardState(c.NetworkId, false) ?? DefaultState(c) });
        return list;
      }
    }

    /// <summary>
    /// Sum of the heroes' power.
    /// </summary>
    public int Power
    {
      get
      {
        var power = 0;
        if (Cards != null)
          foreach (var c in Cards)
            power += c.stats.power;
        return power;
      }
    }

    public int MaxLevel
    {
      get
      {
        var level = 0;
        if (Cards != null)
          foreach (var c in Cards)
            if (c.Level > level)
              level = c.Level;
        return level;
      }
    }

    /// <summary>
    /// The id for the next hero added to the collection: one above the highest in use.
    /// </summary>
    public int NextNetworkId
    {
      get
      {
        var id = 0;
        if (Cards != null)
          foreach (var c in Cards)
            if (c.NetworkId >= id)
              id = c.NetworkId + 1;
        return id;
      }
    }

    /// <summary>
    /// A new deck with the heroes of the given ids, in that order, with their states.
    /// </summary>
    public Deck GenerateDeckByNetworkIds(List<int> networkIds)
    {
      var deck = new Deck { Cards = new List<CardInstance>(), States = new List<CardState>() };
      if (networkIds != null)
        foreach (var id in networkIds)
        {
          var card = GetCardInstance(id);
          if (card != null)
            deck.AddCard(card, GetCardState(id, false));
        }
      return deck;
    }

    /// <summary>
    /// Heroes that the player's "default" snapshot did not have yet.
    /// </summary>
    public List<CardInstance> GetFreshCards()
    {
      var list = new List<CardInstance>();
      var snap = R.profile.GetSnapshot("default");
      if (snap == null || Cards == null)
        return list;
      foreach (var c in Cards)
        if (snap.Deck.GetCardInstance(c.NetworkId) == null)
          list.Add(c);
      return list;
    }

    /// <summary>
    /// A hero added on its own comes with a default state; one added with a null state has none.
    /// </summary>
    public void AddCard(CardInstance card)
    {
      AddCard(card, DefaultState(card));
    }

    public void AddCard(CardInstance card, CardState state)
    {
      if (Cards == null)
        Cards = new List<CardInstance>();
      Cards.Add(card);
      if (state != null)
      {
        if (States == null)
          States = new List<CardState>();
        States.Add(state);
      }
    }

    public void AddCards(IEnumerable<CardInstance> cards)
    {
      foreach (var c in cards)
        AddCard(c);
    }

    public CardInstance GetCardInstance(int networkId)
    {
      return Cards == null ? null : Cards.Find(c => c.NetworkId == networkId);
    }

    public CardInstance GetCard(int networkId)
    {
      return GetCardInstance(networkId);
    }

    /// <summary>
    /// The state of the hero with this id. With create set, a missing state is made at full hp
    /// and no mana and kept in the deck.
    /// </summary>
    public CardState GetCardState(int networkId, bool create)
    {
      var state = States == null ? null : States.Find(s => s.NetworkId == networkId);
      if (state == null && create)
      {
        var card = GetCardInstance(networkId);
        if (card == null)
          return null;
        state = DefaultState(card);
        if (States == null)
          States = new List<CardState>();
        States.Add(state);
      }
      return state;
    }

    /// <summary>
    /// Every hero gets a fresh state: full hp, no mana.
    /// </summary>
    public void SetDefaultStates()
    {
      States = new List<CardState>();
      if (Cards != null)
        foreach (var c in Cards)
          States.Add(DefaultState(c));
    }

    /// <summary>
    /// Replaces the states of the heroes named in the list; states of other ids are added.
    /// </summary>
    public void ApplyStates(List<CardState> states)
    {
      if (States == null)
        States = new List<CardState>();
      foreach (var s in states)
      {
        var idx = States.FindIndex(x => x.NetworkId == s.NetworkId);
        if (idx == -1)
          States.Add(s.Copy());
        else
          States[idx] = s.Copy();
      }
    }

    /// <summary>
    /// A weakened rival deck counts as passed in the crusade.
    /// </summary>
    public void Facilitate()
    {
      Facilited = true;
    }

    private static CardState DefaultState(CardInstance card)
    {
      return new CardState { NetworkId = card.NetworkId, Hp = card.stats.maxHp, Mana = 0 };
    }
  }
}
