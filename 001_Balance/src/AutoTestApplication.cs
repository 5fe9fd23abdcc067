/*
 * Bootstraps a headless balance test run in Unity. Awake hooks the log callbacks and adds the
 * balance and server services. Start, which runs after every Awake, launches the single test
 * selected in the inspector.
 */
using NetworkProtocol;
using UnityEngine;

public class AutoTestApplication : MonoBehaviour
{
    [SerializeField]
    private TestType type;

    public enum TestType
    {
        Crusade,
        CrusadePreset,
        Arena,
        HeroBalance
    }
    
    private void Awake()
    {
        // Both the main-thread and threaded log events are hooked. An exception is then
        // re-reported as an error carrying its stack trace. Re-logging at Error level does not
        // re-enter the Exception branch.
        Application.logMessageReceived += this.OnLogMessage;
        Application.logMessageReceivedThreaded += this.OnLogMessageThreaded;
        base.gameObject.AddComponent<BalanceAccessor>();
        base.gameObject.AddComponent<GameBalanceSingletones>();
        base.gameObject.AddComponent<ServerAutoTestService>();
    }

    private void Start()
    {
        // The selected test component must already be on this GameObject. GetComponent returns
        // null otherwise, and the StartTest call then throws.
        switch (this.type)
        {
            case TestType.Crusade:
                base.GetComponent<CrusadeAutoTest>().StartTest();
                break;
            case TestType.CrusadePreset:
                base.GetComponent<CrusadePresetAutoTest>().StartTest();
                break;
            case TestType.Arena:
                base.GetComponent<ArenaAutoTest>().StartTest();
                break;
            case TestType.HeroBalance:
                base.GetComponent<HeroBalanceAutoTest>().StartTest();
                break;
        }
    }

    private void OnLogMessage(string condition, string stackTrace, LogType type)
    {
        if (type == LogType.Exception)
        {
            Debug.LogError("Got an exception. Shutting down. " + condition + " Stacktrace: " + stackTrace);
        }
    }

    private void OnLogMessageThreaded(string condition, string stackTrace, LogType type)
    {
        if (type == LogType.Exception)
        {
            Debug.LogError("Got an exception. Shutting down. " + condition + " Stacktrace: " + stackTrace);
        }
    }
}
