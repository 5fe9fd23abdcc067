/*
 * Runs in-app purchases from request to reward. Once billing is available, each balance item's
 * product id is mapped to its per-store ids and the inventory is queried. BuyItem and BuyHeroPack
 * wrap extra game data into a developer payload and start a store purchase. ProcessPurchase then
 * has the server validate the result, consumes it in the store, applies it and syncs. The
 * unfinishedPurchase field marks a purchase in flight, and onBought holds the single pending
 * callback, which Complete runs once however the purchase ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FullSerializer;
using NetworkProtocol.Purchase;
using NetworkProtocol.Server;
using UnityEngine;
using Thrift.Unity;
using Object = UnityEngine.Object;

public class PurchaseController : SingletonComponent<PurchaseController> {
    /// <summary>
    /// Key under which the JSON of PurchaseGameData is stored in the payload's gameData dictionary.
    /// </summary>
    public const string GD_SERIALZIED_GAME_DATA = "gameData";

    /// <summary>
    /// Product id of the purchase BuyItem has in flight, or null; while it is set, new purchases
    /// are dropped and HasUnconsumedPurchases reports false.
    /// </summary>
    private string unfinishedPurchase;

    /// <summary>
    /// Callback from the latest BuyItem or BuyHeroPack call; each new call replaces it, and
    /// Complete invokes and clears it.
    /// </summary>
    private Action onBought;

    protected override void AwakeSingleton() {
    }

    private void Start() {
        StartCoroutine(MapProductsAndQueryInventory());
    }

    private IEnumerator MapProductsAndQueryInventory() {
        // Polls once per frame; product mapping and the inventory query are issued only after
        // billing reports available.
        while (!SingletonComponent<InAppPurchaseManager>.Instance.IsBillingAvailable)
            yield return null;

        foreach (var item in B.store.itemIds)
            foreach (var x in item.storeIds)
                SingletonComponent<InAppPurchaseManager>.Instance.MapProductId(item.item.productId, x.store, x.storeId);

        SingletonComponent<InAppPurchaseManager>.Instance.QueryInventory();
    }

    public void BuyItem(Balance.HardCurrencyItem item, bool oneTimeOffer, Action onBought) {
        // A one-time offer that the profile already lists as bought shows a notice and returns
        // without touching onBought or starting a purchase.
        if (oneTimeOffer && R.profile.VipStatus.BoughtOneTimeOffers.Contains(item.productId)) {
            StartCoroutine(MessageBox.ShowMessage(LC.T("common_already_purchased")));
            return;
        }

        this.onBought = onBought;

        var productId = item.productId;
        var gameData = new PurchaseGameData();
        gameData.currencyItemOneTimeOffer = oneTimeOffer;
        StartCoroutine(BuyItem(productId, gameData));
    }
    public void BuyHeroPack(Balance.HardHeroPackItem item, Balance.Card card, Action onBought) {
        this.onBought = onBought;

        var productId = item.productId;
        var gameData = new PurchaseGameData();
        gameData.heroPackHeroName = card.name;
        StartCoroutine(BuyItem(productId, gameData));
    }

    /// <summary>
    /// True whenever no BuyItem purchase is in flight and the manager returns a non-null list, so a
    /// purchase still being handled by BuyItem is not picked up here.
    /// </summary>
    public bool HasUnconsumedPurchases() {
        var purchases = SingletonComponent<InAppPurchaseManager>.Instance.GetUnconsumedPurchases();
        return unfinishedPurchase == null && purchases != null;
    }

    public Coroutine CompleteUnconsumedPurchases() {
        return StartCoroutine(CompleteUnconsumedPurchasesRoutine());
    }

    private IEnumerator CompleteUnconsumedPurchasesRoutine() {
        Log.i("Completing unconsumed purchases");

        var purchases = SingletonComponent<InAppPurchaseManager>.Instance.GetUnconsumedPurchases();

        // Iterates a copy, so consuming purchases inside ProcessPurchase cannot change the list
        // being walked; each purchase is processed fully before the next one starts.
        foreach (var purchase in new List<OnePF.Purchase>(purchases)) {
            Log.i("Found unconsumed purchase: {0}", purchase);
            yield return StartCoroutine(ProcessPurchase(InAppPurchaseManager.PurchaseResult.Create(purchase)));
        }

        Log.i("Finished completing unconsumed purchases");
    }

    public class PurchaseGameData {
        public bool currencyItemOneTimeOffer;
        public string heroPackHeroName;
    }

    private IEnumerator BuyItem(string productId, PurchaseGameData gameData) {
	    // A request made while another purchase is in flight ends here with no purchase and no
	    // message.
	    if ( unfinishedPurchase != null ) yield break;

        string gameDataSerialized;
        fsJsonSerializer.TrySerialize(gameData, out gameDataSerialized).AssertSuccessWithoutWarnings();

        var gameDataDict = new Dictionary<string, string>();
        gameDataDict[GD_SERIALZIED_GAME_DATA] = gameDataSerialized;

        InAppPurchaseManager.DeveloperPayload payload = new InAppPurchaseManager.DeveloperPayload();
        payload.uuid = R.playerUuid;
        payload.sku = productId;
        // The random value makes each payload string distinct, which matters because the validated
        // server message is later matched to this purchase by comparing the full developer
        // payload.
        payload.randomValue = UnityEngine.Random.Range(0, Int32.MaxValue);
        payload.gameData = gameDataDict;

        string jsonPayload;
        fsJsonSerializer.TrySerialize(payload, out jsonPayload).AssertSuccessWithoutWarnings();

        // The UI is locked and time events are paused for the whole flow, including validation and
        // sync; both are restored only after ProcessPurchase finishes.
        R.sessionController.LockUI();
        R.time.CallEvent = false;

        unfinishedPurchase = productId;
        InAppPurchaseManager.PurchaseResult purchaseResult;
        // ProcessPurchase reads the out result only after the returned wait has finished.
        yield return SingletonComponent<InAppPurchaseManager>.Instance.Purchase(productId, out purchaseResult, jsonPayload);

        yield return StartCoroutine(ProcessPurchase(purchaseResult));

        unfinishedPurchase = null;
        R.time.CallEvent = true;
        R.sessionController.UnlockUI();
    }

    private IEnumerator ProcessPurchase(InAppPurchaseManager.PurchaseResult purchaseResult) {
        Log.i("Processing purchase: {0}", purchaseResult.purchase);
        
        if (! purchaseResult.successful) {
            Log.w("Purchase unsuccessful");
            yield return StartCoroutine(Complete(false));
            yield break;
        }

        OnePF.Purchase purchase = purchaseResult.purchase;
        // Copies the store plugin's purchase into the network protocol type, field by field, so it
        // can be sent to the server.
        Purchase purchase2 = new Purchase {
            ItemType = purchase.ItemType,
            OrderId = purchase.OrderId,
            PackageName = purchase.PackageName,
            Sku = purchase.Sku,
            PurchaseTime = purchase.PurchaseTime,
            PurchaseState = purchase.PurchaseState,
            DeveloperPayload = purchase.DeveloperPayload,
            Token = purchase.Token,
            OriginalJson = purchase.OriginalJson,
            Signature = purchase.Signature,
            AppstoreName = purchase.AppstoreName,
            Receipt = purchase.Receipt,
        };

        Log.i("Validating purchase");
        TCall<List<MessageToClient>> validatePurchaseCall = R.server.playerSessionService.validatePurchase(R.session, purchase2);

        // The handler returns true only for PurchaseError; either way, a failed call is detected
        // below through IsFaulted.
        validatePurchaseCall.OnException += ex => ex is PurchaseError;
        yield return StartCoroutine(validatePurchaseCall.Wait);

        if (validatePurchaseCall.IsFaulted) {
            if (validatePurchaseCall.Exception is PurchaseError) {
                var purchaseError = validatePurchaseCall.Exception as PurchaseError;
                Log.w("Got PurchaseError exception with error: {0}", purchaseError.Err);
            }

            yield return StartCoroutine(Complete(false));
            yield break;
        }

        Log.i("Purchase validated");
        // Server messages are added to the message box before the store purchase is consumed, and
        // the lookup below reads them back from there.
        R.messageBox.AddEnsure<PurchaseClientMessage>(validatePurchaseCall.Result);

        InAppPurchaseManager.ConsumeResult consumeResult;
        yield return SingletonComponent<InAppPurchaseManager>.Instance.Consume(purchase, out consumeResult);

        // Matches the stored message to this purchase by identical developer payload; the reported
        // outcome then depends on the server's ValidationResult, not on the store's success flag.
        var message = R.messageBox.GetAll<PurchaseClientMessage>().Find(x => x.m.Purchase.DeveloperPayload == purchase2.DeveloperPayload);
        R.services.storeService.ApplyPurchase(message.Id);
        yield return R.sessionController.SyncBlocking();

        yield return StartCoroutine(Complete(message.m.ValidationResult == PurchaseValidationResult.Valid));
    }

    /// <summary>
    /// Shows the success or failure notice and waits for it before running onBought, which is then
    /// cleared so it fires at most once.
    /// </summary>
    private IEnumerator Complete(bool successBuy) {
        yield return StartCoroutine(MessageBox.ShowMessage(LC.T(successBuy ? "succesfully_finish_purchase" : "failed_purchase")));
        if (onBought != null) { onBought(); onBought = null; }
    }
        
    private class Log : LogModule<LogModuleConfigs.InAppPurchase> {
    }
}
