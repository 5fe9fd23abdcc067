/*
 * Shows one log entry as a colored, clickable row in the reporter list and forwards a click to the
 * reporter that filled it.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

public class ReporterUILogElement : EnhancedScrollerCellView
{
    [SerializeField]
    protected Button button;
    [SerializeField]
    protected Text text;

    private LogEvent log;
    private IReporterUI reporterUI;
    
    /// <summary>
    /// Keeps the log and the reporter for OnClick, and renders one line made of the level letter,
    /// the time and the message, with exceptions marked "F".
    /// </summary>
    public void SetData(LogEvent log, IReporterUI reporterUI)
    {
        this.log = log;
        this.reporterUI = reporterUI;
        
        StringBuilder textBuilder = new StringBuilder();
        // Every branch must open exactly one color tag, because it is closed once at the end.
        // Debug shows "D", and unknown levels show "?".
        switch (log.logLevel)
        {
            case LogLevel.Exception:
                textBuilder.Append("<color=#ff6060ff>F");
                break;
            case LogLevel.Error:
                textBuilder.Append("<color=#ff9090ff>E");
                break;
            case LogLevel.Warning:
                textBuilder.Append("<color=#cdcd00ff>W");
                break;
            case LogLevel.Info:
                textBuilder.Append("<color=white>I");
                break;
            case LogLevel.Debug:
                textBuilder.Append("<color=white>D");
                break;
            default:
                textBuilder.Append("<color=white>?");
                break;
        }
        textBuilder.Append(' ');
        textBuilder.Append(log.FormatTime(false));
        textBuilder.AppendFormat(" : {0}", log.message);
        textBuilder.Append("</color>");

        text.text = textBuilder.ToString();
    }

    public void OnClick()
    {
        // Sends the log bound by the most recent SetData call. Recycled cells are rebound, so a
        // click shows the row's current entry.
        reporterUI.ShowReporterLogDetails(ref log);
    }
}
