/*
 * Drives an in-game benchmark. The first button click fetches a profile from the configured URL
 * into the private data folder and restarts the game. Later clicks run every configured group in
 * turn, then open a mailto link carrying the results. While a run is active, Update counts
 * rendered frames and the FPS coroutine folds that count into the static totalFrames once per
 * frequency seconds; phases read totalFrames and time to take their measurements. The button
 * caption tracks the initialized flag, which only a completed profile request sets.
 */
using Balance;
using BenchMark;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using FullInspector;
using System.IO;
using UnityHttp;

namespace BenchMark
{
    public class BenchMarkLauncher : MonoBehaviour
    {
        private const string benchMarkFileName = "benchmark.dat";

        /// <summary>
        /// Frames rendered since the FPS coroutine last folded them in; Update raises it and FPS
        /// resets it each period.
        /// </summary>
        public static int frames { get; private set; }
        /// <summary>
        /// Running frame total that advances only in steps, once per period; phases take
        /// differences of it, so with frequency 0.5 a measurement can be off by up to half a second
        /// of frames at each end.
        /// </summary>
        public static int totalFrames { get; private set; }

        /// <summary>
        /// Seconds between FPS folds; WaitForSeconds runs on scaled time, so a timeScale above 1
        /// shortens the real period.
        /// </summary>
        public float frequency = 0.5f;

        private List<BenchmarkGroup> groups { get { return SingletonScriptableObject<BenchMarkSettings>.Instance.groups.groups; } }
        private float accumulated;
        private bool initialized;

        [SerializeField]
        Text buttonText;

        [SerializeField]
        ReporterUI reporterUI;

        public static float time { get { return Time.realtimeSinceStartup; } }
        public static bool useBenchMarkProfile { get; private set; }

        /// <summary>
        /// Points at the profile file under the private data path and clears useBenchMarkProfile,
        /// which RequestProfile sets again once the download has been written.
        /// </summary>
        public static FileInfo GetBenchMarkServerProfileFile()
        {
            FileInfo fi = new FileInfo(string.Format("{0}/{1}", Paths.privateDataPath, benchMarkFileName));

            useBenchMarkProfile = false;

            return fi;
        }

        public void OnClick()
        {
            if (!initialized)
            {
                StartCoroutine(RequestProfile());
            }
            else
            {
                reporterUI.Hide();
                SetTests();
            }
        }

        void Start()
        {
            RefreshButtonState();
        }

        void RefreshButtonState()
        {
            buttonText.text = initialized ? "Launch Benchmark" : "Init Benchmark";
        }

        /// <summary>
        /// Unless skipServerLoad is set, downloads the profile and writes it to disk; a request
        /// error is logged and ends the coroutine here, leaving the launcher uninitialized so the
        /// next click tries again.
        /// </summary>
        IEnumerator RequestProfile()
        {
            if (!SingletonScriptableObject<BenchMarkSettings>.Instance.skipServerLoad)
            {
                log.e("Requesting benchmark profile from {0}", SingletonScriptableObject<BenchMarkSettings>.Instance.urlBenchMarkProfile);

                var request = new WWW(SingletonScriptableObject<BenchMarkSettings>.Instance.urlBenchMarkProfile);
                yield return request;

                if (request.error != null)
                {
                    log.e(request.error);
                    yield break;
                }

                FileInfo fi = GetBenchMarkServerProfileFile();

                // Create truncates an existing file, so no tail of an older profile remains
                // after the new bytes.
                var fs = fi.Create();

                fs.Write(request.bytes, 0, request.bytes.Length);

                fs.Close();
            }

            useBenchMarkProfile = true;

            Init();
        }

        /// <summary>
        /// Restarts the game first, then marks the launcher ready and switches the caption to the
        /// launch text.
        /// </summary>
        private void Init()
        {
            GameApp.Instance.Restart();
            initialized = true;
            RefreshButtonState();
            reporterUI.Hide();
        }

        IEnumerator FPS()
        {
            for (; ; )
            {
                totalFrames += frames;
                accumulated = 0;
                frames = 0;
                yield return new WaitForSeconds(frequency);
            }
        }

        void Update()
        {
            accumulated += Time.timeScale / Time.deltaTime;
            frames++;
        }

        /// <summary>
        /// Resets the per-period count and stops every coroutine on this component, so a second
        /// launch does not leave two FPS loops folding frames twice; totalFrames is kept because
        /// phases only use differences of it.
        /// </summary>
        private void SetTests()
        {
            frames = 0;
            accumulated = 0;
            StopAllCoroutines();
            StartCoroutine(FPS());
            StartCoroutine(RunTests());
        }


         /// <summary>
         /// Runs groups strictly one after another: yielding each group's enumerator makes Unity
         /// finish it before the next one starts.
         /// </summary>
         IEnumerator RunTests()
        {
            foreach (var group in groups)
            {
                yield return group.Perform();
            }

            ShowResults();
        }

         /// <summary>
         /// Joins every group's report, one per line, and URL-encodes the address, subject and body
         /// separately so that newlines and tabs survive inside the mailto URI.
         /// </summary>
         void ShowResults()
         {
             string body = string.Empty;
             foreach (var group in groups)
             {
                 string resultStr = group.ToString();
                 log.e(resultStr);
                 body += resultStr + "\n";
             }

             string encoded = Http.UrlEncode(body);
             string uri = string.Format("mailto:{0}?subject={1}&body={2}",
                                                            Http.UrlEncode(SingletonScriptableObject<BenchMarkSettings>.Instance.mail),
                                                            Http.UrlEncode("Benchmark Test"),
                                                            encoded);
             UnityEngine.Application.OpenURL(uri);
         }
    }
}
