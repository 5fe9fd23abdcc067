/*
 * Serializable group that runs its phases in list order and reports on them as one unit. Start
 * values come from the first phase and end values from the last, so totals span every phase
 * including its wait times. Extremes come from FindMax and FindMin over the phases. With an empty
 * list, First and Last throw.
 */
using System.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BenchMark;

namespace BenchMark
{
    [Serializable]
    public class BenchmarkGroup : IPerformanceCounter
    {
        [SerializeField]
        private List<IPerformanceCounter> phases;

        [SerializeField]
        private string name;

        public int startFrameCount
        {
            get { return phases.First().startFrameCount; }
        }

        public int endFrameCount
        {
            get { return phases.Last().endFrameCount; }
        }

         public float startTime
         {
             get { return phases.First().startTime; }
         }

         public float endTime
         {
             get { return phases.Last().endTime; }
         }

        public int maxFrameCount
        {
            // Returns the maxFrameCount of the phase that FindMax picks by that key.
            get { return phases.FindMax(x => x.maxFrameCount).maxFrameCount; }
        }

        public int minFrameCount
        {
            get { return phases.FindMin(x => x.minFrameCount).minFrameCount; }
        }

        /// <summary>
        /// Example: the first phase starts at totalFrames 1200 and the last ends at 1800, giving
        /// 600 frames for the group.
        /// </summary>
        public int totalFrames { get { return endFrameCount - startFrameCount; } }

         public float totalTime { get { return endTime - startTime; } }

        /// <summary>
        /// Each phase's enumerator is yielded, so the caller's coroutine waits for it to finish
        /// before the next phase begins.
        /// </summary>
        public IEnumerator Perform()
        {
            foreach (var phase in phases)
            {
                yield return phase.Perform();
            }
        }

        public override string ToString()
        {
            string str = string.Empty;
            foreach (var phase in phases)
            {
                str += phase.ToString() + "\n";
            }

            return string.Format("BenchmarkGroup {0}\t {1}\t totalTime={2}\n{3}", name, totalFrames, totalTime, str);
        }

        public long startMemoryUsage { get { return phases.First().startMemoryUsage; } }
        public long endMemoryUsage { get { return phases.Last().endMemoryUsage; } }
        public long maxMemoryUsage { get { return phases.FindMax(x => x.maxMemoryUsage).maxMemoryUsage; } }
        public long minMemoryUsage { get { return phases.FindMin(x => x.minMemoryUsage).minMemoryUsage; } }
    }
}
