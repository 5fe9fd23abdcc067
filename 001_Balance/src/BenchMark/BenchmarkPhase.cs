/*
 * Base for one timed benchmark step. Perform records the frame total and time from the launcher,
 * waits prePhaseWaitTime, runs the subclass's DoPerform, waits afterPhaseWaitTime and then records
 * the end values. The run measurements are marked NotSerialized, so they are not stored with the
 * asset's settings.
 */
using System.Collections;
using BenchMark;
using FullInspector;
using UnityEngine;

namespace BenchMark
{
    [System.Serializable]
    public abstract class BenchmarkPhase : IPerformanceCounter
    {
        [NotSerialized]
        public int startFrameCount { get; private set; }
        [NotSerialized]
        public int endFrameCount { get; private set; }
        [NotSerialized]
        public int maxFrameCount { get; private set; }
        [NotSerialized]
        public int minFrameCount { get; private set; }

        [NotSerialized]
        public float startTime { get; private set; }
        [NotSerialized]
        public float endTime { get; private set; }

        public int totalFrames { get { return endFrameCount - startFrameCount; } }
        public float totalTime { get { return endTime - startTime; } }

        [SerializeField]
        protected virtual float   prePhaseWaitTime { get; set; }
        [SerializeField]
        protected virtual float   afterPhaseWaitTime { get; set; }
        /// <summary>
        /// Total time minus both waits; for example, totalTime 5.0 with a 1.0 pre-wait and a 0.5
        /// after-wait gives 3.5 seconds. Subclasses subtract their own fixed waits on top of this.
        /// </summary>
        public virtual float      effectveTime { get { return totalTime - prePhaseWaitTime - afterPhaseWaitTime; } }

        [NotSerialized]
        public long startMemoryUsage { get; private set; }
        [NotSerialized]
        public long endMemoryUsage { get; private set; }
        [NotSerialized]
        public long maxMemoryUsage { get; private set; }
        [NotSerialized]
        public long minMemoryUsage { get; private set; }

        /// <summary>
        /// These are private helpers and not Unity messages, since this class is not a component;
        /// Perform is their only caller here.
        /// </summary>
        private void Start()
        {
            log.i("Start Phase {0}", ToString());
            startFrameCount = BenchMarkLauncher.totalFrames;
            startTime = BenchMarkLauncher.time;
        }

        private void End()
        {
            endFrameCount = BenchMarkLauncher.totalFrames;
            endTime = BenchMarkLauncher.time;
            log.i("End Phase {0}", ToString());
        }

        /// <summary>
        /// Widens the max and min with the launcher's current per-period frame count; the values
        /// only change when a subclass calls this.
        /// </summary>
        protected void CheckMinMaxStats()
        {
            maxFrameCount = Mathf.Max(BenchMarkLauncher.frames, maxFrameCount);
            minFrameCount = Mathf.Min(BenchMarkLauncher.frames, minFrameCount);
        }

        /// <summary>
        /// Both waits sit between Start and End, so they are included in totalTime and totalFrames.
        /// </summary>
        public IEnumerator Perform()
        {
            Start();

            yield return new WaitForSeconds(prePhaseWaitTime);

            yield return DoPerform();

            yield return new WaitForSeconds(afterPhaseWaitTime);

            End();
        }

        public abstract IEnumerator DoPerform();

        public override string ToString()
        {
            return string.Format("BenchmarkPhase \t{0}\t{1}", totalFrames, totalTime);
        }
    }
}
