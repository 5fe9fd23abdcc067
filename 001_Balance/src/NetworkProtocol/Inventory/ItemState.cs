namespace NetworkProtocol.Inventory
{
  /// <summary>
  /// Each member has an explicit number, so reordering or inserting members leaves existing numbers
  /// unchanged.
  /// </summary>
  public enum ItemState
  {
    None = 0,
    Exist = 1,
    ExistNoLevel = 2,
    CanBeCrafted = 3,
    CanBeCraftedNoLevel = 4,
    Equiped = 5,
  }
}
