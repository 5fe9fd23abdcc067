// Stand-in for OpenIAB (OnePF in-app billing): there is no store here. Billing starts, the inventory holds no
// purchases and no prices, and every purchase answers as cancelled: nothing is ever paid. Only a test may let
// a purchase through, by calling OpenIAB.CompleteNextPurchaseForTest first.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace OnePF
{
    public enum OptionsVerifyMode { VERIFY_EVERYTHING, VERIFY_SKIP, VERIFY_ONLY_KNOWN }

    public enum SearchStrategy { INSTALLER, BEST_FIT, INSTALLER_THEN_BEST_FIT }

    public class Options
    {
        public int checkInventoryTimeoutMs;
        public int discoveryTimeoutMs;
        public bool checkInventory;
        public OptionsVerifyMode verifyMode;
        public string[] prefferedStoreNames;
        public string[] availableStoreNames;
        public Dictionary<string, string> storeKeys;
        public SearchStrategy storeSearchStrategy;
    }

    public static class OpenIAB_Android { public const string STORE_GOOGLE = "com.google.play"; }

    public static class OpenIAB_iOS { public const string STORE = "appstore"; }

    public static class OpenIAB_Editor { public const string STORE = "editor"; }

    public class Purchase
    {
        public string ItemType { get; private set; }
        public string OrderId { get; private set; }
        public string PackageName { get; private set; }
        public string Sku { get; private set; }
        public long PurchaseTime { get; private set; }
        public int PurchaseState { get; private set; }
        public string DeveloperPayload { get; private set; }
        public string Token { get; private set; }
        public string OriginalJson { get; private set; }
        public string Signature { get; private set; }
        public string AppstoreName { get; private set; }
        public string Receipt { get; private set; }

        public static Purchase CreateFromSku(string sku, string developerPayload)
        {
            return new Purchase { ItemType = "inapp", Sku = sku, DeveloperPayload = developerPayload, AppstoreName = OpenIAB_Editor.STORE };
        }

        public override string ToString() { return "Purchase " + Sku; }
    }

    public class SkuDetails
    {
        public string Sku { get; private set; }
        public string Price { get; private set; }
        public string PriceValue { get; private set; }
    }

    // With no store, an inventory has no purchases and no SKU details; the JSON the game passes lists none either.
    public class Inventory
    {
        /// <summary>
        /// Never reads the JSON, unlike OpenIAB's Inventory, which parses it into purchases and SKU
        /// details; so GetPurchase here gives null for every SKU.
        /// </summary>
        public Inventory(string json) { }

        public List<SkuDetails> GetAllAvailableSkus() { return new List<SkuDetails>(); }

        public List<Purchase> GetAllPurchases() { return new List<Purchase>(); }

        public Purchase GetPurchase(string sku) { return null; }
    }

    public class OpenIABEventManager : MonoBehaviour
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<Inventory> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<Purchase> purchaseSucceededEvent;
        public static event Action<int, string> purchaseFailedEvent;
        public static event Action<Purchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }

        internal static void QueryInventorySucceeded(Inventory inventory) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(inventory); }

        internal static void PurchaseSucceeded(Purchase purchase) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase); }

        internal static void PurchaseFailed(int errorCode, string error) { if (purchaseFailedEvent != null) purchaseFailedEvent(errorCode, error); }

        internal static void ConsumePurchaseSucceeded(Purchase purchase) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase); }
    }

    public static class OpenIAB
    {
        // The store's answer for a purchase the user cancelled.
        const int BILLING_RESPONSE_RESULT_USER_CANCELED = 1;

        static bool completeNextPurchase;

        // Tests only: the next purchaseProduct succeeds, through purchaseSucceededEvent, with a purchase of the
        // requested SKU and payload.
        public static void CompleteNextPurchaseForTest() { completeNextPurchase = true; }

        public static void enableDebugLogging(bool enabled, string tag) { }

        /// <summary>
        /// Ignores the options and raises billingSupportedEvent inside this call, so only handlers
        /// subscribed beforehand hear it; OpenIAB first picks and connects to a store by these
        /// options.
        /// </summary>
        public static void init(Options options) { OpenIABEventManager.BillingSupported(); }

        /// <summary>
        /// Ignored here; OpenIAB records this mapping from the game's SKU to the store's SKU.
        /// </summary>
        public static void mapSku(string sku, string storeName, string storeSku) { }

        public static void queryInventory(string[] skus) { OpenIABEventManager.QueryInventorySucceeded(new Inventory(null)); }

        public static void purchaseProduct(string sku, string developerPayload)
        {
            if (completeNextPurchase)
            {
                completeNextPurchase = false;
                OpenIABEventManager.PurchaseSucceeded(Purchase.CreateFromSku(sku, developerPayload));
                return;
            }
            OpenIABEventManager.PurchaseFailed(BILLING_RESPONSE_RESULT_USER_CANCELED, "Purchase cancelled: there is no store here");
        }

        /// <summary>
        /// Succeeds at once for any purchase, null included, and consumePurchaseFailedEvent is
        /// never raised; OpenIAB asks the store to consume the purchase, which can fail.
        /// </summary>
        public static void consumeProduct(Purchase purchase) { OpenIABEventManager.ConsumePurchaseSucceeded(purchase); }
    }
}
