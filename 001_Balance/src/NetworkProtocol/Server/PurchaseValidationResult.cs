namespace NetworkProtocol.Server
{
  /// <summary>
  /// Ok names the same value as Valid: both mean the store accepted the purchase.
  /// </summary>
  public enum PurchaseValidationResult
  {
    Valid = 0,
    Ok = 0,
    Invalid = 1,
  }
}
