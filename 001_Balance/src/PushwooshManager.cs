/*
 * Sets up the Pushwoosh plugin from inspector values when the singleton wakes, subscribes to its
 * registration and receive events, and starts registration. The callbacks then store the push
 * token or log failures and incoming payloads. PushToken stays null until registration succeeds.
 */
using UnityEngine;

public class PushwooshManager : SingletonComponent<PushwooshManager>
{
    public string PushToken { get; private set; }

    private class Log : LogModule<LogModuleConfigs.PushNotifications>
    {
    }

    [SerializeField]
    protected string ApplicationCode;

    [SerializeField]
    protected string GcmProjectNumber;

    protected override void AwakeSingleton()
    {
        Pushwoosh.ApplicationCode = ApplicationCode;
        Pushwoosh.GcmProjectNumber = GcmProjectNumber;

        Pushwoosh.Instance.SetParent(gameObject);

        Pushwoosh.Instance.OnRegisteredForPushNotifications += OnRegisteredForPushNotifications;
        Pushwoosh.Instance.OnFailedToRegisteredForPushNotifications += OnFailedToRegisterForPushNotifications;
        Pushwoosh.Instance.OnPushNotificationsReceived += OnPushNotificationsReceived;

        // Registration is started only after all three handlers are attached, so no handler is
        // added too late to hear the result.
        Pushwoosh.Instance.RegisterForPushNotifications();
    }

    private void OnRegisteredForPushNotifications(string token)
    {
        PushToken = token;
        Log.i("Registered for push notifications. Token: {0}", token);
    }

    private void OnFailedToRegisterForPushNotifications(string error)
    {
        Log.w("Failed to register for push notifications. Error: {0}", error);
    }

    private void OnPushNotificationsReceived(string payload)
    {
        Log.i("Push notifications received. Payload: {0}", payload);
    }
}
