using UnityEngine;

/// <summary>
/// Platform independend InAppPurchase transaction state
/// </summary>
public enum InAppPurchaseState
{
    Purchased,
    Failed,
    /// <summary>
    /// Deferred is neither success nor failure; the transaction may still complete later.
    /// </summary>
    Deferred,
    Restored
}
