/*
 * Start window provider that, when the purchase controller reports unconsumed purchases, starts
 * completing them and returns a handle that stays active until that work finishes, which keeps
 * other start windows from showing meanwhile.
 */
using System.Collections;
using StartWindows;
using UnityEngine;

public class UnconsumedPurchasesStartWindowProvider : MonoBehaviour, IStartWindowProvider {
    private float prevCheckTime;

    public IStartWindowHandle ShowStartWindow(StartWindowLocation location) {
        // Checks at most once per second of unscaled time, so a paused time scale does not stop
        // it; calls in between return null.
        if (Time.unscaledTime - prevCheckTime < 1) {
            return null;
        }

        prevCheckTime = Time.unscaledTime;

        if (! SingletonComponent<PurchaseController>.Instance.HasUnconsumedPurchases()) {
            return null;
        }

        Log.i("Has unconsumed purchases. Completing it");

        var startWindowHandle = new ManualStartWindowHandle { Active = true };
        StartCoroutine(Run(startWindowHandle));

        return startWindowHandle;
    }

    private IEnumerator Run(ManualStartWindowHandle startWindowHandle) {
        yield return SingletonComponent<PurchaseController>.Instance.CompleteUnconsumedPurchases();
        startWindowHandle.Active = false;
    }

    private class Log : LogModule<LogModuleConfigs.InAppPurchase> {
    }
}
