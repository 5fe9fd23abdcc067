using Balance;

namespace NetworkProtocol
{
  /// <summary>
  /// An amount of one currency, kept apart as free (earned) and paid (bought) parts.
  /// </summary>
  public partial class Currency
  {
    public long Amount
    {
      get { return Free + Paid; }
    }

    /// <summary>
    /// The balance item of this currency with the whole amount, for icons and captions.
    /// </summary>
    public ItemStack ToCurrencyItem()
    {
      return new ItemStack { item = B.itemSettings.GetCurrencyItem(Type), amount = (int)Amount };
    }

    // Comparisons look at the whole amount only; the currency type is the caller's concern.
    public static bool operator <(Currency a, Currency b) { return a.Amount < b.Amount; }
    public static bool operator >(Currency a, Currency b) { return a.Amount > b.Amount; }
    public static bool operator <=(Currency a, Currency b) { return a.Amount <= b.Amount; }
    public static bool operator >=(Currency a, Currency b) { return a.Amount >= b.Amount; }
  }
}
