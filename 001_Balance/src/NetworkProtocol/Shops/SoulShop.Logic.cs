namespace NetworkProtocol.Shops
{
  public partial class SoulShop
  {
    public Balance.ShopSettings Settings { get { return B.gameSettings.shops.souls; } }

    /// <summary>
    /// Opens with the other shops, at shopUnlockLevel.
    /// </summary>
    public bool isAvailable { get { return R.profile.Level >= B.gameSettings.shopUnlockLevel; } }

    public void OnRefreshed() {}
  }
}
