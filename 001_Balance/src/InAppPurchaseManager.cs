/*
 * Drives in-app billing through OpenIAB on the Google store as one singleton component. Start
 * launches a coroutine that retries store initialization until billing is supported, and it sets
 * IsBillingAvailable. Callers then map product ids, query the inventory, and run purchases or
 * consumes. Each of these is a coroutine that waits on shared flags: IsBillingAvailable,
 * InventoryStatus, purchaseInProcess and canQueryInventory. Each store call is turned into a wait
 * by subscribing lambdas to OpenIABEventManager events, polling a completion flag every frame, and
 * then unsubscribing. Purchases can also be checked against a validation server, and consumable
 * purchases that fail that check are consumed at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using OnePF;

[RequireComponent(typeof(OpenIABEventManager))]
public partial class InAppPurchaseManager : SingletonComponent<InAppPurchaseManager>
{
	private class Log : LogModule<LogModuleConfigs.InAppPurchase>
	{
	}

    /// <summary>
    /// Reply from the validation server, filled in through ServerQuery.GetResponse; a status of 0
    /// means the purchase is valid.
    /// </summary>
    private class ServerValidatorResponse
    {
		public int status;
		public int timestamp;
		public string message = string.Empty;

		public bool IsSucceded()
		{
			return status == 0;
		}

		/// <summary>
		/// Returns true when status differs from the inspector value incorrectPurchaseStatus
		/// (default 404). So a reply of 404 yields false here, and that is the case in which
		/// PurchaseRoutine consumes the purchase in place.
		/// </summary>
		public bool IsIncorrectPurchaseInfo()
		{
			return status != SingletonComponent<InAppPurchaseManager>.Instance.incorrectPurchaseStatus; 
		}
	}

    public class DeveloperPayload
    {
        public string uuid;
        public int randomValue;
        public string sku;
        public Dictionary<string, string> gameData;
    }

	/// <summary>
	/// Body passed to ServerQuery for validation, copying the store's SKU, package, signature, raw
	/// JSON and receipt from the purchase.
	/// </summary>
	private class ServerValidatorRequest
	{
		public string productId;
		public string package;
		public string signature;
		public string responseData;
		public string receiptData;

		public ServerValidatorRequest(Purchase purchase)
		{
			this.productId = purchase.Sku; 
			this.package = purchase.PackageName;
            this.signature = purchase.Signature;
            this.responseData = purchase.OriginalJson;
			this.receiptData = purchase.Receipt;
		}

		public ServerValidatorRequest()
		{
		}
	}

	public partial class PurchaseResult
	{
		public bool successful;
		public Purchase purchase;
	}

	public class ConsumeResult
	{
		public bool successful;
		public Purchase purchase;
	}

	public enum AvailableStatus
	{
		NotAvailable,
		Requesting,
		Available
	}

	/// <summary>
	/// Seconds to wait before each retry of init, inventory query or validation request.
	/// </summary>
	private const int kRetryTimeout = 5;

	public bool IsBillingAvailable { get; private set; }
	public AvailableStatus InventoryStatus { get; private set; }

	public string BillingNotAvailableMessageKey { get { return "googleplay_billing_not_available_message"; } }

	[SerializeField]
	protected string serverValidationUrl;
	[SerializeField]
	protected int incorrectPurchaseStatus = 404;
	[SerializeField]
	private string GooglePublicKey = string.Empty;

	private bool canQueryInventory;
    private Inventory inventory;
    private bool purchaseInProcess;
    private HashSet<string> productIds;
	/// <summary>
	/// Holds both the product id and the store SKU of every item mapped as non-consumable; any id
	/// not found here counts as consumable.
	/// </summary>
	private HashSet<string> nonConsumalbeProductIds;

	protected override void AwakeSingleton()
	{
		name = "OpenIABEventManager"; // OpenIAB binds callbacks to an object named OpenIABEventManager.

        productIds = new HashSet<string>();
        nonConsumalbeProductIds = new HashSet<string>();
    }

	private void Start()
	{
		StartCoroutine(Init());
	}

	private IEnumerator Init()
	{
		Options options = new Options();
		// 20 s for the inventory check and 10 s for store discovery, converted to milliseconds.
		options.checkInventoryTimeoutMs = (int)TimeSpan.FromSeconds(20).TotalMilliseconds;
		options.discoveryTimeoutMs = (int)TimeSpan.FromSeconds(10).TotalMilliseconds;
		options.checkInventory = false;
		options.verifyMode = OptionsVerifyMode.VERIFY_ONLY_KNOWN;
		options.prefferedStoreNames = new[] { OpenIAB_Android.STORE_GOOGLE };
		options.availableStoreNames = new[] { OpenIAB_Android.STORE_GOOGLE };
		options.storeKeys = new Dictionary<string, string> { { OpenIAB_Android.STORE_GOOGLE, GooglePublicKey } };
		options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
		OpenIAB.enableDebugLogging(true, "DEBUG_OPENIAB");

		bool billingSupported = false;
		string initError = null;
		bool initCompleted = false;

		Action billingSupportedHandler = () =>
			{
				billingSupported = true;
				initCompleted = true;
			};
		Action<string> billingNotSupportedHandler = (error) =>
			{
				initError = error;
				initCompleted = true;
			};
		OpenIABEventManager.billingSupportedEvent += billingSupportedHandler;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedHandler;

		// Retries without limit: each failure waits kRetryTimeout seconds and calls OpenIAB.init
		// again, so IsBillingAvailable stays false until the store reports support.
		while(!billingSupported)
		{
			// Reset before every attempt so that the inner wait loop only ends on this attempt's
			// callback.
			initError = null;
			initCompleted = false;
			Log.i("Initializing billing");
			float startTime = Time.realtimeSinceStartup;
			OpenIAB.init(options);

			while(!initCompleted)
			{
				yield return null;
			}
			float tookTime = Time.realtimeSinceStartup - startTime;
			if(!billingSupported)
			{
				Log.w("Initializing billing failed, took {0} seconds, retrying in {1} seconds. Error: {2}", tookTime, kRetryTimeout, initError);
				yield return new WaitForSeconds(kRetryTimeout);
			}
			else
			{
				Log.i("Initializing billing successful, took {0} seconds.", tookTime);
			}
		}
		OpenIABEventManager.billingSupportedEvent -= billingSupportedHandler;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedHandler;

		IsBillingAvailable = true;
    }
	
    /// <summary>
    /// Must be called after Init finishes, or the mapping is dropped with an error. Both ids go
    /// into productIds, so a later query asks for each of them.
    /// </summary>
    public void MapProductId(string productId, string store, string storeSku, bool nonConsumalbe = false)
    {
        if (!IsBillingAvailable)
        {
            Log.e("Billing not available. Can't map productId");
            return;
        }

		OnePF.OpenIAB.mapSku(productId, store, storeSku);

		productIds.Add(productId);
		productIds.Add(storeSku);
		if(nonConsumalbe)
		{
			nonConsumalbeProductIds.Add(productId);
			nonConsumalbeProductIds.Add(storeSku);
		}
		// Marks the inventory as stale so that a running or next QueryInventoryRoutine fetches it
		// again.
		canQueryInventory = true;
	}

    public void QueryInventory()
    {
		StartCoroutine(QueryInventoryRoutine());
    }

	private IEnumerator QueryInventoryRoutine(bool skipPurchaseInProcessCheck = false)
	{
		// Only one query runs at a time; a second call while one is requesting returns at once and
		// does nothing.
		if(InventoryStatus == AvailableStatus.Requesting)
			yield break;
		AvailableStatus prevInventoryStatus = InventoryStatus;
		InventoryStatus = AvailableStatus.Requesting;

		while(!IsBillingAvailable)
		{
			yield return null;
		}

		if(!skipPurchaseInProcessCheck)
		{
			// Waits for an active purchase to finish. ConsumeRoutine passes true to skip this wait
			// when it runs inside a purchase, because purchaseInProcess would otherwise never
			// clear.
			while(purchaseInProcess)
			{
				yield return null;
			}
		}

		if(!canQueryInventory)
		{
			Log.i("Inventory not need to be queried");
			// Nothing has been mapped since the last query, so the earlier status is restored
			// rather than left as Requesting.
			InventoryStatus = prevInventoryStatus;
			yield break;
		}
		
		Inventory inventory = null;
		string queryInventoryError = null;
		bool queryInventoryCompleted = false;

		Action<Inventory> queryInventorySucceededHandler = (inv) =>
			{
				inventory = inv;
				queryInventoryCompleted = true;
			};
		Action<string> queryInventoryFailedHandler = (error) =>
			{
				queryInventoryError = error;
				queryInventoryCompleted = true;
			};
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededHandler;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedHandler;

		// Loops while canQueryInventory is set. A failure sets it again, and so does a
		// MapProductId call made during the query, so the inventory is fetched again until one
		// pass ends clean.
		while(canQueryInventory)
		{
			canQueryInventory = false;
			inventory = null;
			queryInventoryError = null;
			queryInventoryCompleted = false;
			
			Log.i("Querying inventory for {0} products", productIds.Count);
			float startTime = Time.realtimeSinceStartup;
			if (Application.isEditor)
			{
				// In the editor there is no store, so an empty inventory stands in and the query
				// completes at once.
				inventory = new Inventory("{ \"purchaseMap\": [], \"skuMap\": [] }");
				queryInventoryCompleted = true;
			}
			else
			{
				OpenIAB.queryInventory(productIds.ToArray());
			}
			
			while(!queryInventoryCompleted)
			{
				yield return null;
			}
			float tookTime = Time.realtimeSinceStartup - startTime;
			
			if(inventory == null)
			{
				Log.w("Query inventory failed, took {0} seconds, retrying in {1} seconds. Error: {2}", tookTime, kRetryTimeout, queryInventoryError);
				canQueryInventory = true;
				yield return new WaitForSeconds(kRetryTimeout);
			}
			else
			{
				Log.i("Query inventory successful, took {0} seconds. Will query again: {1}. Inventory: {2}", tookTime, canQueryInventory, inventory);
			}
		}
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededHandler;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedHandler;

		// Replaces the shared inventory only after a successful pass, since the loop leaves only
		// when inventory is non-null.
		this.inventory = inventory;
		InventoryStatus = AvailableStatus.Available;
	}

	public List<SkuDetails> GetAllPurchaseInfo()
	{
		if(inventory == null)
		{
			return new List<SkuDetails>();
		}
		else
		{
			return inventory.GetAllAvailableSkus();
		}
	}

	public SkuDetails GetPurchaseInfo(string sku)
	{
		if(inventory == null)
		{
			return null;
		}
		else
		{
			// Returns null when there is no inventory yet or no SKU matches.
			return inventory.GetAllAvailableSkus().Find(x => x.Sku == sku);
		}
	}

	/// <summary>
	/// Returns null when billing or inventory is not ready, or when a purchase is running. It also
	/// returns null when no consumable purchase with state 0 exists, not an empty list.
	/// </summary>
	public List<Purchase> GetUnconsumedPurchases()
	{
		if(!IsBillingAvailable || InventoryStatus != AvailableStatus.Available || purchaseInProcess)
		{
			return null;
		}
		List<Purchase> consumablePurchases = null;
		foreach(Purchase purchase in inventory.GetAllPurchases())
		{
			if(IsInAppConsumable(purchase.Sku) && purchase.PurchaseState == 0)
			{
				if(consumablePurchases == null)
				{
					consumablePurchases = new List<Purchase>();
				}
				consumablePurchases.Add(purchase);
			}
		}
		return consumablePurchases;
	}

	/// <summary>
	/// The out result is filled in only when the returned coroutine completes, so the caller should
	/// yield on it before reading the result.
	/// </summary>
	public Coroutine Purchase(string productId, out PurchaseResult purchaseResult, string payload = null)
	{
		purchaseResult = new PurchaseResult();
		return StartCoroutine(PurchaseRoutine(productId, purchaseResult, payload));
	}

    private IEnumerator PurchaseRoutine(string productId, PurchaseResult purchaseResult, string payload)
    {
		while(!IsBillingAvailable)
		{
			yield return null;
		}

		while(InventoryStatus == AvailableStatus.Requesting)
		{
			yield return null;
		}

        // These early exits leave purchaseInProcess untouched and the result unsuccessful.
        if (InventoryStatus == AvailableStatus.NotAvailable)
        {
			Log.e("Inventory not available");
            yield break;
		}
		else if (purchaseInProcess)
		{
			Log.e("Purchase already in process");
			yield break;
		}

        purchaseInProcess = true;

		// When the inventory already holds a purchase for this product, the store flow is skipped
		// and that purchase goes straight to validation.
		Purchase purchase = inventory.GetPurchase(productId);
		int purchaseErrorCode = 0;
		string purchaseError = null;

		if(purchase == null)
		{
			bool purchaseCompleted = false;

			Action<Purchase> purchaseSucceededHandler = (p) =>
				{
					purchase = p;
					purchaseCompleted = true;
				};
			Action<int, string> purchaseFailedHandler = (errorCode, error) =>
				{
					purchaseErrorCode = errorCode;
					purchaseError = error;
					purchaseCompleted = true;
				};
			OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededHandler;
			OpenIABEventManager.purchaseFailedEvent += purchaseFailedHandler;
			
			Log.i("Purchasing product: {0}", productId);
			float startTime = Time.realtimeSinceStartup;
			OpenIAB.purchaseProduct(productId, payload);

			while(!purchaseCompleted)
			{
				yield return null;
			}
			float tookTime = Time.realtimeSinceStartup - startTime;
			Log.i("Purchase completed, took {0} seconds. Success: {1}", tookTime, (purchase != null));
			OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededHandler;
			OpenIABEventManager.purchaseFailedEvent -= purchaseFailedHandler;
		}

		if(purchase == null)
		{
			Log.w("Purchase failed. Error code: {0}. Error: {1}", purchaseErrorCode, purchaseError);
		}
		else if(serverValidationUrl == null || serverValidationUrl == string.Empty)
		{
			Log.i("Purchase successful without server verification");

			purchaseResult.successful = true;
			purchaseResult.purchase = purchase;
		}
		else
		{
			Log.i("Started purchase validation process");
			ServerValidatorRequest request = new ServerValidatorRequest(purchase);
			ServerValidatorResponse validatorResponse = null;

			// A null reply means the request failed, so it is sent again every kRetryTimeout
			// seconds until the server answers.
			while(validatorResponse == null)
			{
				Log.i("Performing purchase validation request");

				yield return StartCoroutine(SingletonComponent<ServerQuery>.Instance.GetResponse<ServerValidatorResponse>(
					serverValidationUrl, 
					(r) => { validatorResponse = r; }, 
					request,
					false));

				if(validatorResponse == null)
				{
					Log.w("Validate request failed, retrying in {0} seconds", kRetryTimeout);
					yield return new WaitForSeconds(kRetryTimeout);
				}
			}

			bool validationSuccess = validatorResponse.IsSucceded();
			Log.i("Validate request completed. Is valid: {0}", validationSuccess);

			// Runs when the server status equals incorrectPurchaseStatus and the SKU is
			// consumable. The true argument skips the purchaseInProcess wait, since this routine
			// still holds that flag and would otherwise block itself.
			if(!validatorResponse.IsIncorrectPurchaseInfo() && IsInAppConsumable(purchase.Sku))
			{
				Log.w("Purchase invalid (validation performed), so Consuming in-place");
				ConsumeResult consumeResult = new ConsumeResult();
				yield return StartCoroutine(ConsumeRoutine(purchase, consumeResult, true));
			}

			Log.i("Finished purchase validation process");

			purchaseResult.successful = validationSuccess;
			purchaseResult.purchase = (validationSuccess) ? purchase : null;
		}

		// Cleared on every path that reaches here, after any nested consume and inventory refresh
		// have finished.
		purchaseInProcess = false;
    }

	public Coroutine Consume(Purchase purchase, out ConsumeResult consumeResult)
	{
		consumeResult = new ConsumeResult();
		return StartCoroutine(ConsumeRoutine(purchase, consumeResult));
	}

	private IEnumerator ConsumeRoutine(Purchase purchase, ConsumeResult consumeResult, bool skipPurchaseInProcessCheck = false)
	{
		while(!IsBillingAvailable)
		{
			yield return null;
		}

		while(InventoryStatus == AvailableStatus.Requesting)
		{
			yield return null;
		}

		if(InventoryStatus == AvailableStatus.NotAvailable)
		{
			Log.e("Inventory not available");
			yield break;
		}

		if(!skipPurchaseInProcessCheck)
		{
			while(purchaseInProcess)
			{
				yield return null;
			}
		}

		// Refuses SKUs mapped as non-consumable; consumeResult keeps its default of unsuccessful.
		if(!IsInAppConsumable(purchase.Sku))
		{
			Log.e("Trying to consume unconsumable purchase: {0}", purchase);
			yield break;
		}

		bool consumeSuccessful = false;
		string consumeError = null;
		bool consumeCompleted = false;

        Action<Purchase> consumePurchaseSucceededHandler = (p) =>
        {
			consumeSuccessful = true;
            consumeCompleted = true;
        };
		Action<string> consumePurchaseFailedHandler = (error) =>
        {
			consumeError = error;
            consumeCompleted = true;
        };
        OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededHandler;
        OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedHandler;
			
		Log.i("Consuming purchase: {0}", purchase);
		float startTime = Time.realtimeSinceStartup;
		// Completion is signalled only through the consume events subscribed above.
		OpenIAB.consumeProduct(purchase);

		while(!consumeCompleted)
		{
			yield return null;
		}
		float tookTime = Time.realtimeSinceStartup - startTime;

		Log.i("Consume completed, took {0} seconds. Successful: {1}", tookTime, consumeSuccessful);
        OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededHandler;
        OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedHandler;

		if(!consumeSuccessful)
		{
			Log.w("Consume failed. Error: {0}", consumeError);
		}
		else
		{
			Log.i("Querying inventory after Consume success");
			// A consumed purchase must leave the cached inventory, so a new query is forced. The
			// skip flag is passed on so that a consume started inside a purchase does not wait on
			// itself.
			canQueryInventory = true;
			yield return StartCoroutine(QueryInventoryRoutine(skipPurchaseInProcessCheck));
		}

		// Written last, so the result is unsuccessful until the inventory refresh finishes.
		consumeResult.successful = consumeSuccessful;
		consumeResult.purchase = (consumeSuccessful) ? purchase : null;
	}

	private bool IsInAppConsumable(string productId)
	{
		return !nonConsumalbeProductIds.Contains(productId);
	}
}
