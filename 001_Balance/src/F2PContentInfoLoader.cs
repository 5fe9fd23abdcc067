using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Asks the update server whether content newer than the applied one exists. The applied content's
/// description is kept between runs; new content becomes the applied one once its user accepts it.
/// Without an update server, or when it can't be reached, there is no new content.
/// </summary>
public class F2PContentInfoLoader : MonoBehaviour {
    private string url;
    private string contentId;
    private string clientVersion;
    private string language;
    private bool checking;

    public ContentUpdateXml NewContentInfo { get; private set; }

    public bool IsNewContentInfoAvailable { get { return NewContentInfo != null; } }

    public ContentUpdateXml CurrentContentInfo { get; private set; }

    public bool IsCurrentContentInfoAvailable { get { return CurrentContentInfo != null; } }

    /// <summary>
    /// Ends once the running check is done.
    /// </summary>
    public IEnumerator WaitForCheckForNewContentInfo {
        get {
            while (checking) {
                yield return null;
            }
        }
    }

    private string CurrentContentInfoKey { get { return "F2PContentInfo_" + contentId; } }

    public void Initialize(string url, string contentId, string clientVersion, string language) {
        this.url = url;
        this.contentId = contentId;
        this.clientVersion = clientVersion;
        this.language = language;

        string saved = PlayerPrefs.GetString(CurrentContentInfoKey);
        if (!string.IsNullOrEmpty(saved)) {
            try {
                CurrentContentInfo = ContentUpdateXml.FromXml(saved);
            } catch (Exception exception) {
                Log.w("Saved content info of {0} is unreadable: {1}", contentId, exception.Message);
            }
        }
    }

    /// <summary>
    /// Starts a check unless one runs; force checks again even when new content is already known.
    /// </summary>
    public void CheckForNewContentInfo(bool force) {
        if (checking || (!force && IsNewContentInfoAvailable)) {
            return;
        }
        checking = true;
        StartCoroutine(Check());
    }

    /// <summary>
    /// Accepted content becomes the applied one; refused content is dropped either way.
    /// </summary>
    public void ApplyNewContentInfo(ContentUpdateXml info, bool applied) {
        NewContentInfo = null;
        if (!applied) {
            Log.i("Content {0} version {1} is refused", contentId, info.version);
            return;
        }
        CurrentContentInfo = info;
        PlayerPrefs.SetString(CurrentContentInfoKey, info.ToXml());
    }

    public void ClearCurrentContentInfo() {
        CurrentContentInfo = null;
        PlayerPrefs.DeleteKey(CurrentContentInfoKey);
    }

    private IEnumerator Check() {
        NewContentInfo = null;
        if (string.IsNullOrEmpty(url)) {
            Log.i("No update server for {0}: no new content", contentId);
            checking = false;
            yield break;
        }

        var request = new WWW(string.Format("{0}?id={1}&version={2}&lang={3}", url,
            Uri.EscapeDataString(contentId), Uri.EscapeDataString(clientVersion), Uri.EscapeDataString(language)));
        yield return request;

        if (!string.IsNullOrEmpty(request.error)) {
            Log.w("Update server {0} is not reachable, no new content: {1}", url, request.error);
        } else {
            try {
                var info = ContentUpdateXml.FromXml(request.text);
                // Only a version other than the applied one is new.
                if (!IsCurrentContentInfoAvailable || CurrentContentInfo.version != info.version) {
                    NewContentInfo = info;
                }
            } catch (Exception exception) {
                Log.w("Update server {0} answered no content info: {1}", url, exception.Message);
            }
        }
        Log.i("Content {0}: {1}", contentId, IsNewContentInfoAvailable ? "new version " + NewContentInfo.version : "no new content");
        checking = false;
    }

    private class Log : LogModule<LogModuleConfigs.Application> {
    }
}
