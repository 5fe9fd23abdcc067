using System.Collections.Generic;

namespace NetworkProtocol.Shops
{
  /// <summary>
  /// A shop whose goods are drawn from Seed and renewed at the refresh hours of its settings
  /// (see IShopExtensions and ShopItems).
  /// </summary>
  public interface IShop
  {
    Balance.ShopSettings Settings { get; }
    bool isAvailable { get; }
    int Seed { get; set; }
    List<int> BoughtItmes { get; set; }
    long Timestamp { get; set; }
    int RefreshTimes { get; set; }
    void OnRefreshed();
  }
}
