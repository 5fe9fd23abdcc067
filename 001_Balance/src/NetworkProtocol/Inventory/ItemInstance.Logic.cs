namespace NetworkProtocol.Inventory
{
  public partial class ItemInstance
  {
    /// <summary>
    /// The balance item behind ItemRef; setting it replaces ItemRef.
    /// </summary>
    public Balance.Item item
    {
      get { return ItemRef == null ? null : ItemRef.obj as Balance.Item; }
      set { ItemRef = value; }
    }

    /// <summary>
    /// One piece of the item.
    /// </summary>
    public static implicit operator ItemInstance(Balance.Item item)
    {
      return new ItemInstance { item = item, Amount = 1 };
    }

    public static implicit operator ItemInstance(Balance.ItemStack stack)
    {
      return new ItemInstance { item = stack.item, Amount = stack.amount };
    }
  }
}
