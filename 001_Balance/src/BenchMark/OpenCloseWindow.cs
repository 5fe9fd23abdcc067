/*
 * Phase that opens the window for a navigation target and waits until it has started. When close
 * is set, it keeps the window open for openTime and then closes it.
 */
using UnityEngine;
using System.Collections;
using BenchMark;
using FullInspector;

namespace BenchMark
{
    [System.Serializable]
    public class OpenCloseWindow : BenchmarkPhase
    {
        public GameGoTo.Target target;
        public bool close;
        [InspectorShowIf("close")]
        public float openTime = 2;

        public override IEnumerator DoPerform()
        {
            ControlModal window = GameGoTo.Instance.GoToTarget(target);
            // A null window skips the start wait; with close set, the phase still waits openTime
            // and then logs an error.
            if (window != null)
            {
                while (!window.IsStarted)
                {
                    yield return null;
                }
            }

            if (close)
            {
                yield return new WaitForSeconds(openTime);

                if (window != null)
                {
                    window.Close();
                }
                else
                {
                    log.e("Can't find window for target {0}", target);
                }
            }
        }

        /// <summary>
        /// Example: close set, openTime 2, totalTime 4 and no phase waits gives 2 seconds.
        /// </summary>
        public override float effectveTime { get { return base.effectveTime - (!close ? 0 : openTime); } }

        public override string ToString()
        {
            return string.Format("OpenCloseWindow {0}\t{1}\t{2}\t{3}", target, totalFrames, totalTime, effectveTime);
        }
    }
}
