namespace NetworkProtocol.Cards
{
  /// <summary>
  /// Saturation is the progress inside the current enhance level; the totals below add the
  /// saturation of the levels already reached. Tables are indexed by item rarity minus one.
  /// </summary>
  public partial class EquipmentInstance
  {
    public Balance.EquipmentItem item
    {
      get { return ItemRef == null ? null : ItemRef.obj as Balance.EquipmentItem; }
    }

    private Balance.ItemSettings.RequiredSaturationPointsByLevel SaturationTable
    {
      get { return B.itemSettings.requiredSaturationPointsByRarity[(int)item.rarity - 1]; }
    }

    public int MaxEnhanceLevel
    {
      get { return B.itemSettings.maxEnhanceLevelByRarity[(int)item.rarity - 1]; }
    }

    /// <summary>
    /// All saturation needed to go from level 0 to the top enhance level.
    /// </summary>
    public int MaxSaturation
    {
      get { return SaturationTable.GetRequiredSaturationPointsForAllLevels(MaxEnhanceLevel); }
    }

    /// <summary>
    /// All saturation put into the item so far.
    /// </summary>
    public int FullSaturationPoints
    {
      get { return Saturation + SaturationTable.GetRequiredSaturationPointsForAllLevels(EnhanceLevel); }
    }

    public bool CanBeEnchanted
    {
      get { return EnhanceLevel < MaxEnhanceLevel; }
    }
  }
}
