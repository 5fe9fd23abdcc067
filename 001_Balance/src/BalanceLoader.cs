/*
 * Loads the game's balance, a signed JSON document, from one of three sources in order of
 * preference: a fresh download, a copy saved from an earlier download, or the copy built into the
 * app's resources. UpdateAndLoadBalance is the coroutine entry point. Each source goes through
 * ParseAndValidateBalance, which runs the parse as a ThreadNinja task, checks the metadata and a
 * DSA signature, and only then deserializes the data. Downloaded balances must also pass
 * IsBalanceApplicable, which compares timestamps against the BalanceInstance held now. Static
 * methods run the same parse synchronously for the built-in resource or for any file.
 */
using System;
using System.Collections;
using System.IO;
using FullSerializer;
using ThreadNinja;
using UnityEngine;

public class BalanceLoader : SingletonComponent<BalanceLoader> {
    private const string kBalanceSourceBuiltIn = "bi";
    private const string kBalanceSourceDownloaded = "d-xmlv{0}";

    /// <summary>
    /// Created in AwakeSingleton. It tracks the current content version and checks for new ones,
    /// and every loading path dereferences it.
    /// </summary>
    private F2PContentInfoLoader f2pContentInfoLoader;

    public BalanceInstance BalanceInstance { get; private set; }

    /// <summary>
    /// Configures the content loader with the update server, the app identifier plus "_balance",
    /// the app version and "en". It also records the server URL in the reporter's extra info.
    /// </summary>
    protected override void AwakeSingleton() {
        SingletonComponent<ReporterUI>.Instance.AdditionalInfo["UpdateServerUrl"] = RuntimeSettings.Instance.UpdateServerUrl;

        f2pContentInfoLoader = gameObject.AddComponent<F2PContentInfoLoader>();
        f2pContentInfoLoader.Initialize(RuntimeSettings.Instance.UpdateServerUrl,
            GameApplication.AppIdentifier + "_balance",
            GameApplication.Version,
            "en");
    }

    /// <summary>
    /// Deleting the file also clears the loader's current content info. Nulling BalanceInstance
    /// lets the next UpdateAndLoadBalance run its full fallback chain with no timestamp floor.
    /// </summary>
    public void ClearDownloadedContent() {
        Log.i("Clearing downloaded balance");

        DeleteDownloadedBalance();
        BalanceInstance = null;
    }

    /// <summary>
    /// The fallbacks run only while BalanceInstance is still null. If an instance from an earlier
    /// run is held and no new content is accepted, that instance stays and neither fallback runs.
    /// The elapsed time is truncated to whole seconds by the long cast, so 2.7 s becomes 2.
    /// </summary>
    public IEnumerator UpdateAndLoadBalance() {
        float startTime = Time.realtimeSinceStartup;
        Statistics.System.BalanceLoadStart();

        Log.i("Checking balance update and loadind newest balance");
        yield return StartCoroutine(CheckAndLoadNewestBalance());
        Log.i("Newest balance: {0}", BalanceInstance == null ? "not loaded" : BalanceInstance.Description);

        if (BalanceInstance == null) {
            Log.i("Trying to load previously downloaded balance");
            yield return StartCoroutine(TryLoadPreviouslyDownloadedBalance());
            Log.i("Previously downloaded balance, {0}", BalanceInstance == null ? "not loaded" : BalanceInstance.Description);

            if (BalanceInstance == null) {
                Log.i("Loading built in balance");
                yield return StartCoroutine(LoadBuiltInBalance());
                Log.i("Built in balance loaded: {0}", BalanceInstance.Description);
            }
        }

        Statistics.System.BalanceLoadFinish((long)(Time.realtimeSinceStartup - startTime));
    }

    private IEnumerator CheckAndLoadNewestBalance() {
        f2pContentInfoLoader.CheckForNewContentInfo(true);
        yield return StartCoroutine(f2pContentInfoLoader.WaitForCheckForNewContentInfo);

        if (!f2pContentInfoLoader.IsNewContentInfoAvailable) {
            yield break;
        }

        ContentUpdateXml newBalanceContent = f2pContentInfoLoader.NewContentInfo;
        // Only the first file of the "Balance" item is fetched.
        ContentUpdateXml.Item.File balanceJsonItemFile = newBalanceContent.GetFirstFileFromItem("Balance");
        if (balanceJsonItemFile == null) {
            Log.e("Item 'Balance' empty or not found");
            yield break;
        }

        WWW balanceJsonRequest = new WWW(balanceJsonItemFile.url);
        yield return StartCoroutine(balanceJsonRequest.Wait());

        if (!string.IsNullOrEmpty(balanceJsonRequest.error)) {
            Log.w("balanceJsonRequest failed: " + balanceJsonRequest.error);
            yield break;
        }

        // Iterators can't take out parameters, so the result comes back through this holder, which
        // stays null on any failure.
        Ref<BalanceInstance> refBalanceInstance = new Ref<BalanceInstance>();
        yield return StartCoroutine(ParseAndValidateBalance(balanceJsonRequest.text, refBalanceInstance));
        if (refBalanceInstance.value == null) {
            yield break;
        }

        BalanceInstance balanceInstance = refBalanceInstance.value;

        // Compared against the instance held now, so the new balance must be at least as recent
        // unless its userData asks to ignore the timestamp.
        bool balanceApplicable = IsBalanceApplicable(balanceInstance.metadata, newBalanceContent.userData);

        if (balanceApplicable) {
            SaveDownloadedBalance(balanceJsonRequest.text);
            // A content version of 12, for example, gives the source "d-xmlv12".
            balanceInstance.source = string.Format(kBalanceSourceDownloaded, newBalanceContent.version);
            BalanceInstance = balanceInstance;
        }

        // Runs for both accepted and rejected balances, and the flag tells the loader which. The
        // early exits above skip this call.
        f2pContentInfoLoader.ApplyNewContentInfo(newBalanceContent, balanceApplicable);
    }

    /// <summary>
    /// Both a missing resource and a failed parse throw, because no source remains after this one.
    /// </summary>
    private IEnumerator LoadBuiltInBalance() {
        TextAsset balanceAsset = Resources.Load<TextAsset>("Balance/balance");
        if (balanceAsset == null) {
            throw new Exception("BuiltIn balance not found"); // Critical error.
        }

        string balanceJson = balanceAsset.text;
        Ref<BalanceInstance> refBalanceInstance = new Ref<BalanceInstance>();
        yield return StartCoroutine(ParseAndValidateBalance(balanceJson, refBalanceInstance));
        if (refBalanceInstance.value == null) {
            throw new Exception("Failed to load BuiltIn balance"); // Critical error.
        }

        BalanceInstance balanceInstance = refBalanceInstance.value;
        balanceInstance.source = kBalanceSourceBuiltIn;
        BalanceInstance = balanceInstance;
    }

    /// <summary>
    /// A saved file that fails parsing, the signature or applicability is deleted, and its current
    /// content info is cleared with it, so it isn't tried again.
    /// </summary>
    private IEnumerator TryLoadPreviouslyDownloadedBalance() {
        string balancePath = GetDownloadedBalancePath();
        if (!File.Exists(balancePath)) {
            yield break;
        }

        string balanceJson = File.ReadAllText(balancePath);
        Ref<BalanceInstance> refBalanceInstance = new Ref<BalanceInstance>();
        yield return StartCoroutine(ParseAndValidateBalance(balanceJson, refBalanceInstance));
        if (refBalanceInstance.value == null) {
            Log.w("Failed to parse and validate downloaded balance, deleting it.");
            DeleteDownloadedBalance();
            yield break;
        }

        BalanceInstance balanceInstance = refBalanceInstance.value;

        // With no current content info the userData is empty, so the timestamp check can't be
        // skipped for this file.
        string balanceDownloadedContentUserData = !f2pContentInfoLoader.IsCurrentContentInfoAvailable ? string.Empty : f2pContentInfoLoader.CurrentContentInfo.userData;
        if (!IsBalanceApplicable(balanceInstance.metadata, balanceDownloadedContentUserData)) {
            Log.w("Downloaded balance is not applicable, deleting it.");
            DeleteDownloadedBalance();
            yield break;
        }

        balanceInstance.source = string.Format(kBalanceSourceDownloaded, !f2pContentInfoLoader.IsCurrentContentInfoAvailable ? "unknown_content_version" : f2pContentInfoLoader.CurrentContentInfo.version);

        BalanceInstance = balanceInstance;
    }

    /// <summary>
    /// Errors are only logged, so after a failed save the balance stays in memory but the next
    /// launch finds nothing on disk.
    /// </summary>
    private void SaveDownloadedBalance(string balanceJson) {
        string path = GetDownloadedBalancePath();
        string dir = Path.GetDirectoryName(path);
        try {
            Directory.CreateDirectory(dir);
            File.WriteAllText(path, balanceJson);
        } catch (Exception exception) {
            Log.e("Failed to save downloaded balance to: {0}, exception: {1}", path, exception);
        }
    }

    /// <summary>
    /// The current content info is cleared after the delete attempt, whether or not the delete
    /// succeeded.
    /// </summary>
    private void DeleteDownloadedBalance() {
        string path = GetDownloadedBalancePath();
        try {
            if (File.Exists(path)) {
                File.Delete(path);
            }
        } catch (Exception exception) {
            Log.e("Failed to delete downloaded balance from: {0}, exception: {1}", path, exception);
        }

        f2pContentInfoLoader.ClearCurrentContentInfo();
    }

    private string GetDownloadedBalancePath() {
        return Paths.privateDataPath + "/Balance/balance.json";
    }

    /// <summary>
    /// The holder is reset first so callers see null on every failure path. An exception inside the
    /// routine ends the task in the Error state, and is only logged here. A failed check ends the
    /// routine quietly, with the holder still null.
    /// </summary>
    private IEnumerator ParseAndValidateBalance(string balanceJson, Ref<BalanceInstance> balanceInstance) {
        balanceInstance.value = null;

        ThreadNinja.Task task;
        yield return this.StartCoroutineAsync(ParseAndValidateBalanceAsync(balanceJson, balanceInstance), out task);
        if (task.State == TaskState.Error) {
            Log.e("Failed to parse and validate balance: {0}", task.Exception);
        }
    }

    /// <summary>
    /// Drives the same iterator on the calling thread by calling MoveNext until it finishes. The
    /// yielded Ninja values are discarded, so no thread switch takes place. Any exception becomes a
    /// null result.
    /// </summary>
    private static void ParseAndValidateBalanceImmediate(string balanceJson, out BalanceInstance balanceInstance) {
        Ref<BalanceInstance> refBalanceInstance = new Ref<BalanceInstance>();
        try {
            IEnumerator asyncRoutine = ParseAndValidateBalanceAsync(balanceJson, refBalanceInstance);
            do {
            } while (asyncRoutine.MoveNext());
            balanceInstance = refBalanceInstance.value;
        } catch (Exception exception) {
            Log.e("Failed to parse and validate balance: {0}", exception);
            balanceInstance = null;
        }
    }

    /// <summary>
    /// The data node is deserialized only after the signature check passes. Until then only the
    /// metadata has been turned into objects.
    /// </summary>
    private static IEnumerator ParseAndValidateBalanceAsync(string balanceJson, Ref<BalanceInstance> balanceInstance) {
        // Parse.
        yield return Ninja.JumpToUnity;
        Log.i("Parsing balance");
        fsData balanceFsData;
        fsResult result = fsJsonParserOptimized.Parse(balanceJson, out balanceFsData);
        yield return Ninja.JumpToUnity;
        if (result.Failed) {
            Log.e("Failed to parse balance: " + result.FormattedMessages);
            yield break;
        }

        // Create and tune serializer.
        fsSerializer serializer = new fsSerializer();
        BalanceAssetRefDeserializer assetRefDeserializer = new BalanceAssetRefDeserializer();
        serializer.AddConverter(assetRefDeserializer);
        serializer.AddConverter(new ObscuredTypesConverter());
        serializer.AddProcessor(new BalanceObjectNameSetter());

        // Deserialize metadata and check it.
        Log.i("Deserializing balance metadata");
        BalanceInstance balance = new BalanceInstance();
        // A missing "Metadata" or "Data" key throws from the dictionary indexer, and the callers
        // turn that into a logged failure.
        result = serializer.TryDeserialize(balanceFsData.AsDictionary["Metadata"], ref balance.metadata);
        if (result.Failed) {
            Log.e("Failed to deserialize balance metadata: " + result.FormattedMessages);
            yield break;
        }

        if (balance.metadata == null || !balance.metadata.IsValid) {
            Log.e("Balance metadata null or invalid");
            yield break;
        }

        // Serialize data back to binary to check signature.
        Log.i("Printing balance to binary to check signature");
        // The checked bytes are the binary form of the "Data" node plus DataToSign, written into
        // the same stream as a length-prefixed string. For forVersion "1.4" and timestamp 100,
        // that string is "1.4-100". Changing the data, the version or the timestamp invalidates
        // the signature.
        MemoryStream binaryDataToCheck = fsDataBinaryWriter.GenerateBinary(balanceFsData.AsDictionary["Data"]);
        new BinaryWriter(binaryDataToCheck).Write(balance.metadata.DataToSign);
        byte[] bytesToCheck = binaryDataToCheck.ToArray();
        binaryDataToCheck.Dispose();

        yield return Ninja.JumpToUnity;

        // Check signature.
        Log.i("Checking balance signature");
        bool signatureValid = Crypto.VerifyDsaSignature(publicBalanceDsaCspBlob, bytesToCheck, balance.metadata.signature);
        if (!signatureValid) {
            Log.e("Balance signature invalid");
            yield break;
        }

        // Deserialize data.
        Log.i("Deserializing balance data");
        result = serializer.TryDeserialize(balanceFsData.AsDictionary["Data"], ref balance.data);
        yield return Ninja.JumpToUnity;
        if (result.Failed) {
            Log.e("Failed to deserialize balance data: {0}", result.FormattedMessages);
            yield break;
        }

        // The converter collects these while "Data" is deserialized, so this line must come after
        // it.
        balance.allAssetRefs = assetRefDeserializer.GetAllAssetRefs();

        balanceInstance.value = balance;
        Log.i("Parsing and validating balance complete");
    }

    /// <summary>
    /// Three checks run in order: the metadata is valid, forVersion equals the app version exactly,
    /// and the timestamp is no older than the held instance's. For example, with 200 held, 150 is
    /// refused and 200 passes, because only a strictly older timestamp is refused. When nothing is
    /// held, only the first two checks apply.
    /// </summary>
    private bool IsBalanceApplicable(BalanceMetadata balanceMetadata, string contentUserData) {
        if (balanceMetadata == null || !balanceMetadata.IsValid) {
            Log.e("Balance metadata null or invalid.");
            return false;
        }

        string version = GameApplication.Version;
        if (balanceMetadata.forVersion != version) {
            Log.w("Can't use balance - app version mismatch. App version: {0}. Balance for version: {1}", version, balanceMetadata.forVersion);
            return false;
        }

        // Any occurrence of "ignore_timestamp" in userData, even inside a longer string, turns off
        // the timestamp check.
        bool ignoreTimestamp = contentUserData.Contains("ignore_timestamp");
        if (ignoreTimestamp) {
            Log.i("Ignoring balance timestamp check");
        } else if (BalanceInstance != null && balanceMetadata.timestamp < BalanceInstance.metadata.timestamp) {
            Log.w("Can't use balance - timestamp restriction. Current balance timestamp: {0}. New balance timestamp: {1}", BalanceInstance.metadata.timestamp, balanceMetadata.timestamp);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Synchronous form of LoadBuiltInBalance. It returns the instance without setting
    /// BalanceInstance or source.
    /// </summary>
    public static BalanceInstance LoadBuiltInBalanceImmediate() {
        TextAsset balanceAsset = Resources.Load<TextAsset>("Balance/balance");
        if (balanceAsset == null) {
            throw new Exception("BuiltIn balance not found"); // Critical error.
        }

        string balanceJson = balanceAsset.text;
        BalanceInstance balanceInstance;
        ParseAndValidateBalanceImmediate(balanceJson, out balanceInstance);
        if (balanceInstance == null) {
            throw new Exception("Failed to load BuiltIn balance"); // Critical error.
        }

        return balanceInstance;
    }

    /// <summary>
    /// On failure it returns false and leaves balance null. On success the source is the file's
    /// full path. A missing file throws from File.ReadAllText before any check runs.
    /// </summary>
    public static bool LoadBalance(FileInfo file, out BalanceInstance balance) {
        ParseAndValidateBalanceImmediate(File.ReadAllText(file.FullName), out balance);
        if (balance == null) {
            Log.e("Failed to load balance from file: {0}", file.FullName);
            return false;
        }
        balance.source = file.FullName;

        return true;
    }

    /// <summary>
    /// Public key that VerifyDsaSignature checks each balance signature against.
    /// </summary>
    static readonly byte[] publicBalanceDsaCspBlob = new byte[] { /* DSA public key CSP blob */
        0x06, 0x02, 0x00, 0x00, 0x00, 0x22, 0x00, 0x00, 0x44, 0x53, 0x53, 0x31, 0x00, 0x04, 0x00, 0x00,
        0xE5, 0x54, 0x88, 0xC7, 0x22, 0xBA, 0x16, 0xFB, 0x92, 0xD1, 0xB3, 0xAC, 0x58, 0x4D, 0x6F, 0x4B,
        0xF7, 0xA2, 0x4E, 0xA3, 0x1F, 0xB7, 0x05, 0xDB, 0x80, 0xC2, 0x0D, 0xA2, 0x49, 0xFD, 0x09, 0xAB,
        0x4C, 0x95, 0x2A, 0xF5, 0x00, 0x12, 0x14, 0x16, 0x5E, 0x4B, 0x77, 0xF3, 0x98, 0x38, 0x28, 0x57,
        0xE5, 0x77, 0xF3, 0x4A, 0xB6, 0x29, 0xBD, 0x9C, 0x3F, 0x04, 0x1E, 0x09, 0x5B, 0xBF, 0x7C, 0x69,
        0x04, 0x7F, 0xFD, 0xD6, 0xCB, 0x15, 0x3E, 0x1F, 0xD6, 0x99, 0xF4, 0x6E, 0x04, 0x97, 0x56, 0x38,
        0xE5, 0x85, 0x45, 0xC2, 0x9B, 0x5D, 0xEF, 0x27, 0x84, 0x61, 0x83, 0x81, 0x6F, 0x1F, 0xA3, 0x07,
        0x70, 0x09, 0x3C, 0xAB, 0xC6, 0x71, 0xB4, 0x55, 0x32, 0xC4, 0x90, 0xEC, 0x37, 0x8F, 0x17, 0xF1,
        0x45, 0x3E, 0x7C, 0x99, 0xDB, 0xFE, 0x20, 0x63, 0xDC, 0x73, 0x5D, 0x03, 0x6B, 0x9D, 0x05, 0xAC,
        0x0B, 0x6F, 0x53, 0xDB, 0xEC, 0xB9, 0xF2, 0x98, 0x44, 0x09, 0x13, 0x7A, 0xC5, 0x7C, 0x40, 0xA4,
        0x58, 0x19, 0xC1, 0xC5, 0x79, 0xAD, 0xC0, 0x9A, 0x67, 0x9F, 0x4A, 0x21, 0xE2, 0x42, 0x15, 0x11,
        0x80, 0xCB, 0xE3, 0x80, 0x6F, 0x74, 0xB5, 0xF3, 0x9A, 0x09, 0x1D, 0xCC, 0x66, 0x32, 0xFA, 0xA3,
        0xE7, 0x10, 0x9C, 0xEB, 0x86, 0xC1, 0x06, 0xBD, 0x3A, 0x0F, 0xB9, 0xB7, 0x63, 0xCA, 0x53, 0x0A,
        0xC0, 0x55, 0x5D, 0xBE, 0xD2, 0x04, 0x14, 0x4F, 0xC6, 0x21, 0x71, 0x33, 0x49, 0x4A, 0x02, 0x4C,
        0xD9, 0x93, 0x15, 0x92, 0x54, 0x00, 0x4C, 0xFC, 0x97, 0xF0, 0xA1, 0xF5, 0xF1, 0xA7, 0xB6, 0x3A,
        0x82, 0x2B, 0x0D, 0x61, 0x87, 0xC4, 0x7B, 0x44, 0x33, 0xAC, 0xB5, 0x7B, 0xBB, 0x95, 0xA4, 0xC8,
        0x7D, 0x37, 0xD5, 0x9A, 0x88, 0x73, 0x9F, 0x50, 0x86, 0x00, 0xC0, 0x00, 0x7E, 0xCC, 0x04, 0x5E,
        0x25, 0xE2, 0x33, 0x02, 0xFA, 0x3B, 0x45, 0x53, 0x02, 0x5F, 0xAE, 0xBC, 0xAA, 0x02, 0x52, 0xE4,
        0x14, 0xB0, 0x10, 0x38, 0x57, 0xDC, 0x41, 0x5C, 0x9E, 0xC8, 0x1E, 0x4B, 0x06, 0xC5, 0xA4, 0xF7,
        0x28, 0x71, 0xF6, 0xA3, 0x3C, 0xB5, 0xFF, 0x4E, 0x7A, 0x8D, 0x30, 0x99, 0xD3, 0xD3, 0xF8, 0x21,
        0x84, 0xE9, 0x82, 0xEC, 0x22, 0xCE, 0xEF, 0xEA, 0xE1, 0x0B, 0x12, 0x4B, 0x53, 0x40, 0xCD, 0x4B,
        0x4A, 0x55, 0x4B, 0x02, 0xB2, 0x65, 0xB4, 0xF1, 0xE5, 0xD0, 0x13, 0x49, 0x54, 0xAA, 0x9F, 0x08,
        0x2D, 0xD4, 0x74, 0x05, 0x6A, 0x55, 0xFB, 0xAE, 0xA8, 0x04, 0x97, 0x34, 0xC1, 0x20, 0xEB, 0x11,
        0xDA, 0x83, 0xCE, 0x9F, 0x3C, 0x0E, 0x4A, 0x7E, 0x06, 0x6A, 0xCD, 0xA9, 0xCF, 0xD9, 0xE7, 0x8D,
        0xDA, 0x75, 0x10, 0x1B, 0xF3, 0x7F, 0x2A, 0x6E, 0xBC, 0x04, 0x1D, 0x9E, 0x59, 0xF1, 0xAB, 0xA5,
        0x51, 0x8E, 0x48, 0xA8, 0xD9, 0x50, 0x51, 0xFB, 0xD9, 0x86, 0xE1, 0xE9, 0x15, 0x2D, 0x38, 0x5D,
        0xC6, 0x9A, 0x95, 0xA1, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
        0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
    };

    /// <summary>
    /// Routes this class's Log calls through the application log module settings.
    /// </summary>
    private class Log : LogModule<LogModuleConfigs.Application> {
    }
}
