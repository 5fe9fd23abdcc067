namespace NetworkProtocol
{
  public partial class VipStatus
  {
    /// <summary>
    /// Points towards the next status: free points plus hard currency bought.
    /// </summary>
    public int VipPointsAmount
    {
      get { return FreeVipPointsAmount + HardCurrencyAmount; }
    }
  }
}
