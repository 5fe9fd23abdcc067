/*
 * Performance measurement results: frame counts, times and memory usage at start and end, plus
 * extremes and totals. These are filled while the enumerator returned by Perform is stepped.
 */
using System.Collections;

namespace BenchMark
{
    public interface IPerformanceCounter
    {
        int startFrameCount { get; }
        int endFrameCount { get; }
        float startTime { get; }
        float endTime { get; }

        int maxFrameCount { get; }
        int minFrameCount { get; }

        int totalFrames { get; }
        float totalTime { get; }

        long startMemoryUsage { get; }
        long endMemoryUsage { get; }
        long maxMemoryUsage { get; }
        long minMemoryUsage { get; }

        IEnumerator Perform();
    }
}
