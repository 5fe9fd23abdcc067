/*
 * Phase that plays each named tutorial battle in auto-play and measures it. PerformBattle starts
 * the battle with a handler that turns on auto-play at game start and signals back through a
 * captured flag. It then waits for the battlefield and for the battle to end, unloads the scene
 * and yields one BattleBenchmark. DoPerform steps through that sequence a frame at a time and
 * keeps each element, so after several names only the last battle's figures remain for ToString.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BenchMark;

namespace BenchMark
{
    [System.Serializable]
    public class StartBattle : BenchmarkPhase
    {
        public List<string> battleSettingNames;

        public int repeatTimes = 1;

        /// <summary>
        /// Replaced by each element that PerformBattle yields; the waiting steps yield null, so it
        /// holds a result only after a battle's final element.
        /// </summary>
        private BattleBenchmark benchmarkResult = new BattleBenchmark();

        public override IEnumerator DoPerform()
        {
            foreach (var battleSettingName in battleSettingNames)
            {
                var battleDetails = Balance.BattleDetailsTutorialObject.Get(battleSettingName).battleDetails;
                // PerformBattle is a lazy IEnumerable: nothing starts until this loop first asks
                // for an element, and each element costs one frame here.
                foreach (var result in PerformBattle(battleDetails))
                {
                    benchmarkResult = result;
                    yield return null;
                }
            }
        }

        private IEnumerable<BattleBenchmark> PerformBattle(Balance.BattleDetailsTutorial battleDetails)
        {
            float startLoadingTime = 0;
            float startBattleTime = 0;
            float battleEndTime = 0;

            var tutorialBattleContext = new Balance.TutorialActions.TutorialBattleStartContext();
            tutorialBattleContext.battleDetails = battleDetails;
            tutorialBattleContext.handlers = new List<BattleEventHandler>();

            bool battleStarted = false;

            tutorialBattleContext.handlers.Add(new BattleStartEventHandler()
            {
                switchToAutoPlayMode = true,
                onCompleted = () =>
                {
                    battleStarted = true;
                }
            });

            // Loading time runs from this call to the game-start callback.
            startLoadingTime = BenchMarkLauncher.time;

            R.battleController.StartTutorialBattle(tutorialBattleContext);

            while (!battleStarted)
            {
                yield return null;
            }

            startBattleTime = BenchMarkLauncher.time;
            int framesCountStart = BenchMarkLauncher.totalFrames;

            // The end condition is only polled once a tutorial battlefield exists.
            while (R.battleController.TutorialBattleField == null)
            {
                yield return null;
            }

            while (R.battleController.IsBattleInProgress)
            {
                yield return null;
            }

            battleEndTime = BenchMarkLauncher.time;
            // battleFrames comes from totalFrames, so it moves in steps of the launcher's fold
            // period.
            int framesCountEnd = BenchMarkLauncher.totalFrames;

            LoadingManager.Instance.UnloadCurrentScene();
            GameAudio.Instance.PlayMenuMusic();

            yield return new BattleBenchmark()
            {
                loadingTime = startBattleTime - startLoadingTime,
                battleDuration = battleEndTime - startBattleTime,
                battleFrames = framesCountEnd - framesCountStart
            };
        }

        public override string ToString()
        {
            return string.Format("StartBattle \t{0} \t{1} \t{2} \t{3} \t{4} \t{5}", totalFrames, totalTime, effectveTime, benchmarkResult.loadingTime, benchmarkResult.battleDuration, benchmarkResult.battleFrames);
        }

        private class BattleBenchmark
        {
            public float loadingTime;
            public float battleDuration;
            public int battleFrames;
        }

        private class BattleStartEventHandler : BattleEventHandler
        {
            public bool switchToAutoPlayMode;
            public System.Action onCompleted;

            /// <summary>
            /// The code after the yield runs only if the caller enumerates past the auto-play
            /// event, so onCompleted fires only then.
            /// </summary>
            [SimEventHandler]
            public IEnumerable<BattleEvent> Handle(GameStartEvent ev)
            {
                if (this.switchToAutoPlayMode)
                {
                    yield return new SwitchAutoPlayEvent()
                    {
                        enabled = true
                    };

                    // timeScale 1.3 also speeds up the scaled-time waits of later phases for as
                    // long as it remains set.
                    Time.timeScale = 1.3f;
                }

                if (onCompleted != null)
                {
                    onCompleted();
                }
            }
        }
    }
}
