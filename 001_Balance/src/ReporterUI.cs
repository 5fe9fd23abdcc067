/*
 * In debug builds, stores every Logger event in a list and opens the reporter view on an exception
 * log or on repeated circular drags. While the view is open, Update feeds newly arrived logs to an
 * EnhancedScroller, for which this class is the delegate, and shows how many logs are waiting. A
 * clicked cell calls back into ShowReporterLogDetails. A short persistent line with version,
 * balance, bundle and player info is refreshed every frame when enabled.
 */
using System.Text;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

public class ReporterUI : SingletonComponent<ReporterUI>, IEnhancedScrollerDelegate, IReporterUI
{
    /// <summary>
    /// Half-open range of log indices, from first up to but not including last; count is zero when
    /// nothing new arrived.
    /// </summary>
    private struct Range
    {
        public int first;
        public int last;
        public int count { get { return last - first; } }
    }

    [SerializeField]
    protected GameObject reporterView;
    [SerializeField]
    protected GameObject persistentDebugView;
    [SerializeField]
    protected Text persistentDebugText;
    [SerializeField]
    protected Toggle appendToggle;
    [SerializeField]
    protected Text appendCntText;
    [SerializeField]
    protected Toggle detailsToggle;
    [SerializeField]
    protected Text infoText;
    [SerializeField]
    protected EnhancedScroller logsScroller;
    [SerializeField]
    protected ScrollRect detailsScrollRect;
    [SerializeField]
    protected Text detailsText;
    [SerializeField]
    protected ReporterUILogElement logElementPrefab;
    [SerializeField]
    protected SystemInfoUI systemInfoUi;
    [SerializeField]
    protected AssetBundlesInfoUI assetBundlesInfoUi;
    [SerializeField]
    protected float logCellSize;

    /// <summary>
    /// Дополнительные данные, которые пользователь может добавить
    /// </summary>
    public Dictionary<string, string> AdditionalInfo { get; private set; }

    /// <summary>
    /// Number of circles that must be drawn in one unbroken drag before the reporter opens.
    /// </summary>
    [SerializeField]
    protected int numOfCircleToShow = 2;

    /// <summary>
    /// When false, the list stops reloading, so new logs pile up and only the counter text grows.
    /// </summary>
    private bool append = true;
    /// <summary>
    /// Number of logs already pushed to the scroller; the gap to logs.Count is what the next append
    /// adds and what the counter displays.
    /// </summary>
    private int prevLogsCount;

    private List<LogEvent> logs;

    private bool ShouldShowPersistentDebugInfo
    {
        // True only in debug builds. On devices it is always on, while in the editor it also needs
        // the PlayerPrefs key set to 1.
        get { return Debug.isDebugBuild && (!Application.isEditor || PlayerPrefs.GetInt(kShowPersistentDebugInfoKey, 0) == 1); }
    }
    private const string kShowPersistentDebugInfoKey = "reporter.ui.show.persistent.debug.info";

    protected override void AwakeSingleton()
    {
        logs = new List<LogEvent>();
        AdditionalInfo = new Dictionary<string, string>();

        // Подписка на логгирование только в debug билдах
        if (Debug.isDebugBuild)
            Logger.OnLogEvent += OnLog;
    }
    
    // Use this for initialization
    void Start () 
    {
        // Старт скролла только в debug билдах
        if (Debug.isDebugBuild)
            logsScroller.Delegate = this;
    }

    IEnumerator logtest()
    {
        while (true)
        {
            LogModule<LogModuleConfigs.Global>.i("test: {0}", Time.time);
            yield return new WaitForSeconds(0.1f);
        }
    }
    
    private void OnLog(ref LogEvent logEvent)
    {
        // Logs are stored even while the reporter is hidden, so opening it later shows everything
        // logged so far.
        logs.Add(logEvent);

        // В debug билдах при ошибке автоматом показываем репортер
        if (Debug.isDebugBuild && logEvent.logLevel == LogLevel.Exception)
            Show(true);
    }

    public void OnAppendToggle(bool set)
    {
        append = set;        
    }
    
	public void OnDetailsToggle(bool set)
	{
        detailsScrollRect.gameObject.SetActive(set);
	}
    
    public void OnSystemInfo()
    {
        systemInfoUi.gameObject.SetActive(true);
    }

    public void OnAssetBundlesInfo()
    {
        assetBundlesInfoUi.gameObject.SetActive(true);
    }
    
    /// <summary>
    /// Does nothing when already open. The info text is built only here, so later AdditionalInfo
    /// changes appear only on the next open.
    /// </summary>
    public void Show(bool stopAppend = false)
    {
        if (reporterView.activeSelf)
            return;

        reporterView.SetActive(true);
        SetInfo();
        AppendLogs();

        // Останавливаем добавление новых событий
        if (stopAppend)
            appendToggle.isOn = false;
    }
    
    public void Hide()
    {
        if (!reporterView.activeSelf)
            return;

        reporterView.SetActive(false);
    }
    
    private void SetInfo()
    {
        StringBuilder builder = new StringBuilder();
        builder.AppendFormat("App: {0}. Version: {1}. Short version: {2}", 
                             GameApplication.AppIdentifier, GameApplication.Version, GameApplication.ShortVersion);

        builder.AppendLine();
        builder.AppendFormat("Balance: {0}. Asset bundles: {1}",
                              BalanceAccessor.Instance.BalanceSourceWithVersion, AssetBundleAccessor.Instance.AssetBundlesSourceWithVersion);

        foreach (KeyValuePair<string, string> kvp in AdditionalInfo)
        {
            builder.AppendLine();
            builder.AppendFormat("{0}: {1}", kvp.Key, kvp.Value);
        }

        infoText.text = builder.ToString();
    }

    /// <summary>
    /// Runs every frame while the persistent line is shown. A loader with no instance yet shows
    /// "Not loaded", and the uuid part is added only when AdditionalInfo holds a "PlayerUuid" key.
    /// </summary>
    private void UpdatePersistentDebugInfo()
	{
		StringBuilder builder = new StringBuilder();
        builder.AppendFormat ("v:{0};b:{1};ab:{2};", 
            GameApplication.Version,
            SingletonComponent<BalanceLoader>.Instance.BalanceInstance == null ? "Not loaded" : SingletonComponent<BalanceLoader>.Instance.BalanceInstance.SourceWithVersion,
            SingletonComponent<AssetBundleLoader>.Instance.AssetBundlesInstance == null ? "Not loaded" : SingletonComponent<AssetBundleLoader>.Instance.AssetBundlesInstance.SourceWithVersion);
        if (AdditionalInfo.ContainsKey("PlayerUuid"))
        {
            builder.AppendFormat("uuid:{0};", AdditionalInfo["PlayerUuid"]);
        }
		persistentDebugText.text = builder.ToString();
	}

    void Update()
    {
        if (Debug.isDebugBuild)
        {
            persistentDebugView.SetActive(ShouldShowPersistentDebugInfo);
            if (ShouldShowPersistentDebugInfo)
            {
                UpdatePersistentDebugInfo();
            }
        }
        

        // The gesture is checked only while the view is closed, so drawing circles never reopens
        // an open reporter.
        if (!reporterView.activeSelf && isGestureDone())
            Show();

        if (!reporterView.activeSelf)
            return;

        if (append)
            AppendLogs();

        // Shows the logs waiting beyond prevLogsCount: with append off and 7 new logs it reads
        // "+7", and right after an append it reads "0".
        appendCntText.text = (logs.Count - prevLogsCount).ToString("+#;-#;0");
    }

    public void AppendLogs()
    {
        // GetNewLogsRange also moves prevLogsCount to logs.Count, so each log counts as new only
        // once and a second call in a row returns an empty range.
        if (GetNewLogsRange().count == 0)
            return;

        // The whole list is reloaded instead of inserting the new range. A normalized vertical
        // position of 0 puts the view at the bottom, on the newest log.
        logsScroller.ReloadData(true);
        logsScroller.ScrollRect.verticalNormalizedPosition = 0f;
    }

    private Range GetNewLogsRange()
    {
        int oldPrevLogsCount = prevLogsCount;
        prevLogsCount = logs.Count;
        return new Range {first = oldPrevLogsCount, last = logs.Count};
    }
    
    /// <summary>
    /// Called by a clicked log cell. Ticks the details toggle and fills the details text with
    /// level, time, message and stack trace.
    /// </summary>
    public void ShowReporterLogDetails(ref LogEvent log)
    {
        detailsToggle.isOn = true;

        StringBuilder textBuilder = new StringBuilder();
        textBuilder.AppendFormat("{0} @ {1}", log.logLevel.ToString(), log.FormatTime(false));
        textBuilder.AppendLine();
        textBuilder.Append(log.message);
        textBuilder.AppendLine();
        textBuilder.AppendLine("[Stacktrace]");
        textBuilder.Append(log.stackTrace);

        detailsText.text = textBuilder.ToString();
    }

    #region IEnhancedScrollerDelegate

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return logs.Count;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        return logCellSize;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        // Gets a cell built from the prefab and binds the log at dataIndex to it, passing this
        // reporter as the target for clicks. Every row uses the same logCellSize height.
        ReporterUILogElement logElement = scroller.GetCellView(logElementPrefab) as ReporterUILogElement;
        logElement.SetData(logs[dataIndex], this);
        return logElement;
    }

    #endregion

    /// Gesture Detect

    private List<Vector2> gestureDetector = new List<Vector2>();
    private float gestureLength = 0f;
    private Vector2 gestureSum = Vector2.zero;
    private int gestureCount = 0;

    /// <summary>
    /// Watches one-finger touches on iOS and Android, or the left mouse button elsewhere. A point
    /// is kept only when it is more than 10 pixels from the last kept one. Lifting the finger,
    /// using several touches, or releasing the mouse resets the circle count, so all circles must
    /// come in one unbroken drag.
    /// </summary>
    bool isGestureDone()
    {
        if (!Debug.isDebugBuild)
            return false;
        
        if ((Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.Android))
        {
            if (Input.touches.Length != 1)
            {
                gestureDetector.Clear();
                gestureCount = 0;
            }
            else if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
                gestureDetector.Clear();
            else if (Input.touches[0].phase == TouchPhase.Moved)
            {
                Vector2 pos = Input.touches[0].position;

                if (gestureDetector.Count == 0 || (pos - gestureDetector[gestureDetector.Count - 1]).magnitude > 10f)
                    gestureDetector.Add(pos);
            }
        }

        // Debug in editor
        else if (Input.GetMouseButtonUp(0))
        {
            gestureDetector.Clear();
            gestureCount = 0;
        }
        else if (Input.GetMouseButton(0))
        {
            Vector2 pos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            if (gestureDetector.Count == 0 || (pos - gestureDetector[gestureDetector.Count - 1]).magnitude > 10f)
                gestureDetector.Add(pos);
        }

        if (gestureDetector.Count < 10)
            return false;

        gestureSum = Vector2.zero;
        gestureLength = 0;
        Vector2 prevDir = Vector2.zero;

        // A negative dot product means the direction turned by more than 90 degrees, so the stroke
        // is dropped and counting restarts. The first segment is compared with a zero vector,
        // which gives 0, so it always passes.
        for (int i = 0; i < gestureDetector.Count - 2; i++)
        {
            Vector2 dir = gestureDetector[i + 1] - gestureDetector[i];
            float dirMagnitude = dir.magnitude;
            gestureSum += dir;
            gestureLength += dirMagnitude;
            float dot = Vector2.Dot(dir, prevDir);
            if (dot < 0f)
            {
                gestureDetector.Clear();
                gestureCount = 0;
                return false;
            }

            prevDir = dir;
        }

        // On a 1920x1080 screen minLength is 750. The path must be longer than 750 pixels while
        // ending less than 375 pixels from its start, which makes it a loop.
        int minLength = (Screen.width + Screen.height) / 4;
        if (gestureLength > minLength && gestureSum.magnitude < (minLength / 2))
        {
            // The points are cleared but gestureCount is kept, so the next loop in the same drag
            // adds to it. With numOfCircleToShow at 2, the second loop opens the reporter.
            gestureDetector.Clear();
            gestureCount++;
            if (gestureCount >= numOfCircleToShow)
            {
                return true;
            }
        }


        return false;
    }
}
