/*
 * Phase that opens the hero window on the deck's first card and waits for it to start. It then
 * steps to the next hero a fixed number of times before closing the window.
 */
using UnityEngine;
using System.Collections;
using BenchMark;

namespace BenchMark
{
    [System.Serializable]
    public class OpenHeroWindow : BenchmarkPhase
    {
        [SerializeField]
        private int moveCount = 10;

        [SerializeField]
        private float waitBetweenSwitches = 1;

        [SerializeField]
        private float openTime = 1;

        public override IEnumerator DoPerform()
        {
            HeroWindow wnd = Scene.Instantiate(B.resources.windows.heroWindow);
            // Reads card index 0, so the deck must hold at least one card.
            wnd.Init(R.profile.Deck.Cards[0], false);

            while (!wnd.IsStarted)
            {
                yield return null;
            }

            yield return new WaitForSeconds(openTime);

            for (int i = 0; i < moveCount; ++i )
            {
                wnd.OnNextHero();
                yield return new WaitForSeconds(waitBetweenSwitches);
            }

            wnd.Close();
        }

        /// <summary>
        /// With the defaults, 10 switches at 1 second plus 1 second of open time subtract 11
        /// seconds.
        /// </summary>
        public override float effectveTime { get { return base.effectveTime - waitBetweenSwitches * moveCount - openTime; } }

        public override string ToString()
        {
            return string.Format("OpenHeroWindow \t{0}\t{1}\t{2}", totalFrames, totalTime, effectveTime);
        }
    }
}
