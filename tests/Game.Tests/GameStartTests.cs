/*
 * Starts the client from a bare object holding GameApp and steps frames until it reports
 * initialized. It then checks that the client is online against the emulated server, shows the
 * main menu and wrote its start messages with no exception in the log. The persistent data path
 * points at a unique temporary folder for the run and is restored afterwards. The log is gathered
 * through the engine's log callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class GameStartTests
{
    // The client's start as the player joins it: GameApp on an object, frames until it is up; a fresh persistent folder,
    // so no saved profile or PlayerPrefs of another run come in.
    [Fact]
    public void TheClientLoadsTheBalanceGoesOnlineOnTheEmulatedServerAndShowsTheMainMenu()
    {
        MainThread.Run(() =>
        {
            var previous = Application.persistentDataPath;
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-start-" + Guid.NewGuid().ToString("N"));
            var log = new List<string>();
            // Plain log messages are stored as they are; any other type gets its name as a prefix,
            // so the last assertion can find an exception by "Exception: ".
            Application.LogCallback handler = (message, stackTrace, type) => log.Add(type == LogType.Log ? message : type + ": " + message);
            Application.logMessageReceived += handler;
            try
            {
                new GameObject("GameApp").AddComponent<GameApp>();
                // At most 3000 frames, stopping early once initialization completes; the assertion
                // after the loop fails if it never did.
                for (int i = 0; i < 3000 && !GameApp.Instance.IsInitialized; i++)
                    Loop.Step();

                Assert.True(GameApp.Instance.IsInitialized);
                Assert.True(RuntimeSettings.Instance.IsEmulatedServer);
                Assert.True(R.sessionController.IsInOnlineState);
                Assert.Equal("mainMenu", Scene.ActiveSceneName);
                Assert.Contains(log, m => m.StartsWith("[Application] Built in balance loaded: bi:"));
                Assert.Contains("[Application] Online as " + R.playerUuid, log);
                Assert.Contains("[Application] Initialized, scene mainMenu", log);
                Assert.DoesNotContain(log, m => m.StartsWith("Exception: "));
            }
            finally
            {
                // The handler comes off before cleanup, so messages from later tests are not
                // recorded here; the path is restored only after the folder it named is deleted.
                Application.logMessageReceived -= handler;
                Loop.Reset();
                Directory.Delete(Application.persistentDataPath, true);
                Application.persistentDataPath = previous;
            }
        });
    }
}
