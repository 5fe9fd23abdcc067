using System.Collections.Generic;
using Balance;
using NetworkProtocol.Cards;

namespace NetworkProtocol.Inventory
{
  /// <summary>
  /// The items a player holds, one entry per balance item. Lookups give the live entry, or null
  /// when the player has none.
  /// </summary>
  public partial class Inventory
  {
    public ItemInstance this[string itemName]
    {
      get { return Items == null ? null : Items.Find(i => i.item != null && i.item.name == itemName); }
    }

    public ItemInstance this[Item item]
    {
      get { return Items == null || item == null ? null : Items.Find(i => i.item == item); }
    }

    /// <summary>
    /// The soul gems of a hero.
    /// </summary>
    public ItemInstance this[Balance.Card card]
    {
      get { return this[SoulGemItem.Get(card)]; }
    }

    public int ItemAmount(Item item)
    {
      var ii = this[item];
      return ii == null ? 0 : ii.Amount;
    }

    public bool HasItem(Item item)
    {
      return ItemAmount(item) > 0;
    }

    /// <summary>
    /// True when the recipe of the item has all its ingredients in stock for count items.
    /// </summary>
    public bool CanCraftItem(Item item, int count = 1)
    {
      if (item == null || !item.craft)
        return false;
      foreach (var ingredient in item.craft.ingredients)
        if (ItemAmount(ingredient.item) < ingredient.amount * count)
          return false;
      return true;
    }

    /// <summary>
    /// Items gained since the player's "default" snapshot, each with the gained amount.
    /// </summary>
    public List<ItemInstance> GetFreshItems()
    {
      var list = new List<ItemInstance>();
      var snap = R.profile.GetSnapshot("default");
      if (snap == null || Items == null)
        return list;
      foreach (var ii in Items)
      {
        var gained = ii.Amount - snap.Inventory.ItemAmount(ii.item);
        if (gained > 0)
          list.Add(new ItemInstance { ItemRef = ii.ItemRef, Amount = gained });
      }
      return list;
    }

    /// <summary>
    /// The player's heroes that still need the item for their current rarity and have the level
    /// to wear it.
    /// </summary>
    public HashSet<CardInstance> GetCardsByRequirement(EquipmentItem item)
    {
      var result = new HashSet<CardInstance>();
      if (item == null)
        return result;
      foreach (var card in R.profile.Deck.Cards)
      {
        var required = card.requiredEquipment;
        if (required == null || required.GetItemCount(item) == 0 || card.Level < item.minLevel)
          continue;
        if (!card.IsWearingAllOfEquipmentItem(item))
          result.Add(card);
      }
      return result;
    }
  }
}
