/*
 * Phase that sends the game to the normal level of the third entry of one map stage, then yields a
 * single frame.
 */
using UnityEngine;
using System.Collections;
using BenchMark;
using FullInspector;

namespace BenchMark
{
    [System.Serializable]
    public class OpenCampaignLevel : BenchmarkPhase
    {
        public int stage;

        public override IEnumerator DoPerform()
        {
            GameGoTo.Instance.GoToLevel(B.gameSettings.map.stages[stage].entries[2].normalLevel, true);

            yield return null;
        }

        public override string ToString()
        {
            // stage is a zero-based index, so stage 0 is reported as 1.
            return string.Format("OpenCampaignLevel {0}\t{1}\t{2}\t{3}", stage + 1, totalFrames, totalTime, effectveTime);
        }
    }
}
