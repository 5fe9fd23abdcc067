/*
 * Runs whole client sessions against the emulated server and reads back the server profile that it
 * saves to disk. Each session has its own temporary persistent folder, and the access token is
 * reset on both sides. A Sync followed by one frame step sends saved transactions. The tests then
 * compare the saved server profile, the client profile and a replay through MasterProfileService.
 * A crash is made by Loop.Reset with no further calls, a restart goes through GameApp.Restart, and
 * forged hashes check that a broken chain is refused or cut short. The last test checks
 * ManualTrustedTime alone, off the main thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MasterClient;
using NetworkProtocol;
using NetworkProtocol.Server;
using NetworkProtocol.Server.Transactions;
using Thrift.Unity.Time;
using Thrift.Unity.Transport;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SessionTests
{
    // Runs on the main thread as on a fresh install: its own persistent folder (saved profiles, PlayerPrefs), no token in memory.
    static void Fresh(Action action)
    {
        MainThread.Run(() =>
        {
            var previous = Application.persistentDataPath;
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "session-tests-" + Guid.NewGuid().ToString("N"));
            // Reset before and after, so no token carries from an earlier test into this session
            // or from this one into the next.
            AccessTokenAccessor.Instance.Reset();
            try { action(); }
            finally
            {
                Loop.Reset();
                AccessTokenAccessor.Instance.Reset();
                Directory.Delete(Application.persistentDataPath, true);
                Application.persistentDataPath = previous;
            }
        });
    }

    static void StepUntil(Func<bool> done, int maxFrames = 3000)
    {
        // Steps until done holds or maxFrames frames have passed, then asserts done, giving the
        // frame limit in the failure message.
        for (int i = 0; i < maxFrames && !done(); i++) Loop.Step();
        Assert.True(done(), "not reached in " + maxFrames + " frames");
    }

    // The client's start, as the host runs it, up to the main menu.
    static void StartGame()
    {
        // Adds GameApp only when GameApp.Instance tests false, then waits for initialization and
        // requires the online state.
        if (!GameApp.Instance) new GameObject("GameApp").AddComponent<GameApp>();
        StepUntil(() => GameApp.Instance.IsInitialized);
        Assert.True(R.sessionController.IsInOnlineState);
    }

    // A tap on the screen: it lands during a frame, as the engine's input does.
    class Tap : MonoBehaviour
    {
        public Action action;
        /// <summary>
        /// The action runs once, in the next frame's Update, and is cleared so later frames don't
        /// repeat it.
        /// </summary>
        void Update() { if (action != null) action(); action = null; }
    }

    static void TapInFrame(Action action)
    {
        new GameObject("tap").AddComponent<Tap>().action = action;
        Loop.Step();
    }

    static ServerProfile SavedServerProfile()
    {
        // Exactly one saved server profile file must exist in the private data path; Single throws
        // on none or several.
        var file = Directory.GetFiles(Paths.privateDataPath, "emulated-server-profile-*.dat").Single();
        return TSerializer.Read(new ServerProfile(), new FileInfo(file));
    }

    static void Rename(string name)
    {
        // The rename goes through the progress service with a copy of the player info, so it is
        // recorded as a transaction rather than written into the profile directly.
        var info = R.profile.PlayerInfo.Copy();
        info.Name = name;
        R.services.progressService.UpdatePlayerInfo(info);
    }

    [Fact]
    public void ASessionGoesOnlineAProgressCallLandsInTheSavedServerProfileAndTheNextSessionLoadsIt()
    {
        Fresh(() =>
        {
            StartGame();
            Rename("Tester");
            Assert.Equal("Tester", R.profile.PlayerInfo.Name);

            // A sync plus one frame reaches the emulated server: its saved profile has the new
            // name and nothing is left queued to send.
            R.sessionController.Sync();
            Loop.Step();
            Assert.Equal("Tester", SavedServerProfile().ProfileState.Profile.PlayerInfo.Name);
            Assert.False(R.services.transactionsSaver.HasTransactionsForSent);

            // The restart is tapped inside a frame. The new session loads the name and, after
            // another sync, equals the saved server profile entirely.
            TapInFrame(GameApp.Instance.Restart);
            StartGame();
            Assert.Equal("Tester", R.profile.PlayerInfo.Name);
            R.sessionController.Sync();
            Loop.Step();
            Assert.Equal(SavedServerProfile().ProfileState.Profile, R.profile);
        });
    }

    // The errors of the client's own replay of each call (TransactionsSaverWithProfileValidation) while the action runs.
    static List<string> ReplayCheckErrors(Action action)
    {
        var errors = new List<string>();
        // Collects only messages containing "validation failed"; the handler comes off even if the
        // action throws.
        Logger.OnLogEventDelegate handler = (ref LogEvent e) => { if (e.message.Contains("validation failed")) errors.Add(e.message); };
        Logger.OnLogEvent += handler;
        try { action(); }
        finally { Logger.OnLogEvent -= handler; }
        return errors;
    }

    [Fact]
    public void ProgressCallsReplayedByTheMasterClientAndTheEmulatedServerGiveTheClientsProfile()
    {
        Fresh(() =>
        {
            StartGame();
            R.sessionController.Sync();
            Loop.Step();
            var before = SavedServerProfile();
            Assert.Equal(before.ProfileState.Profile, R.profile);

            Assert.Empty(ReplayCheckErrors(() =>
            {
                Rename("Replayed");
                R.services.progressService.SetLocalNotification(LocalNotificationType.FullStamina, false);
            }));
            Assert.NotEqual(before.ProfileState.Profile, R.profile);
            Assert.False(R.profile.LocalNotifications.Notifications.Single(n => n.Type == LocalNotificationType.FullStamina).Enabled);
            // The saved transactions form one group holding the rename and the notification
            // change, two in all.
            var transactions = R.services.transactionsSaver.GetTransactionForSave().Single().Select(t => t.data).ToList();
            Assert.Equal(2, transactions.Count);

            // Built before the sync, so the same batch can be sent again and replayed by the
            // master client below.
            var batch = new TransactionsBatch { SessionId = R.session.SessionId, ClientVersion = ClientVersion.Generate(), Transactions = transactions };
            R.sessionController.Sync();
            Loop.Step();
            Assert.Equal(R.profile, SavedServerProfile().ProfileState.Profile);
            // The server's current hash is the second transaction's, the end of the chain.
            Assert.Equal(transactions[1].Hash, SavedServerProfile().ProfileState.CurrentTransactionHash);
            // A batch sent again is checked against the chain and skipped.
            Assert.False(R.server.transactionService.applyTransactionsBatch(batch).IsFaulted);
            Assert.Equal(R.profile, SavedServerProfile().ProfileState.Profile);

            // The master client loads its own balance; the profiles compare as read under it.
            BalanceAccessor.Instance.gameObject.AddComponent<BalanceSwitcher>();
            // The master client starts from the profile saved before the two calls. Copy leaves
            // before unchanged for the broken replay below.
            var master = new MasterProfileService().ApplyTransactionsToProfile(before.Copy(), batch);
            Assert.Null(master.Err);
            Assert.Equal(R.profile.Copy(), master.ProfileState.Profile);
            Assert.Equal(transactions[1].Id, master.ProfileState.CurrentTransactionId);

            // A broken chain: the master client keeps the state after the last valid transaction.
            transactions[1].Hash = "forged";
            // With the second hash forged only the rename applies: the error names the hash, the
            // current id is the first transaction's, and the profile still differs from the
            // client's.
            var broken = new MasterProfileService().ApplyTransactionsToProfile(before.Copy(), batch);
            Assert.Contains("Unexpected transaction hash", broken.Err);
            Assert.Equal(transactions[0].Id, broken.ProfileState.CurrentTransactionId);
            Assert.Equal("Replayed", broken.ProfileState.Profile.PlayerInfo.Name);
            Assert.NotEqual(R.profile.Copy(), broken.ProfileState.Profile);
        });
    }

    [Fact]
    public void AProfileChangedOutsideTheServicesFailsTheClientsReplayCheckUntilItStartsOver()
    {
        Fresh(() =>
        {
            StartGame();
            // Setting Level directly makes no transaction, so the next rename's replay check
            // fails; the rename after it passes again.
            R.profile.Level = 7;
            Assert.NotEmpty(ReplayCheckErrors(() => Rename("Unchecked")));
            Assert.Empty(ReplayCheckErrors(() => Rename("Checked")));
        });
    }

    [Fact]
    public void TransactionsSavedBeforeACrashAreSentByTheNextSessionUnlessTheyBreakTheServersChain()
    {
        Fresh(() =>
        {
            StartGame();
            R.sessionController.Sync();
            Loop.Step();
            var name = R.profile.PlayerInfo.Name;
            Rename("Forged");
            // The first saved transaction's hash is forged and written to disk before the crash.
            R.services.transactionsSaver.GetTransactionForSave()[0][0].data.Hash = "forged";
            R.services.transactionsSaver.Save();

            // A crash: nothing more runs. The next session drops the saved chain and goes online.
            Loop.Reset();
            // On start the forged chain is dropped, so the server profile keeps the name from
            // before the rename.
            StartGame();
            Assert.Equal(name, SavedServerProfile().ProfileState.Profile.PlayerInfo.Name);

            R.sessionController.Sync();
            Loop.Step();
            // A valid rename is saved and the session crashes again; the next start sends it.
            Rename("Saved");
            R.services.transactionsSaver.Save();

            Loop.Reset();
            StartGame();
            // The next session sends them; its own profile was loaded before (the game's TODO), the server's has them.
            Assert.Equal("Saved", SavedServerProfile().ProfileState.Profile.PlayerInfo.Name);
        });
    }

    [Fact]
    public void ABrokenHashChainIsRefusedAndTheErrorBoxRestartsTheGame()
    {
        Fresh(() =>
        {
            StartGame();
            R.sessionController.Sync();
            Loop.Step();
            Rename("Forged");
            // The forged hash is sent in the same session. The sync puts the session controller
            // into its error state, and the server profile keeps the old name.
            R.services.transactionsSaver.GetTransactionForSave()[0][0].data.Hash = "forged";

            R.sessionController.Sync();
            Loop.Step();
            Assert.True(R.sessionController.IsInErrorState);
            Assert.NotEqual("Forged", SavedServerProfile().ProfileState.Profile.PlayerInfo.Name);
            var box = UnityEngine.Object.FindObjectOfType<WindowYesNo>();
            // The error box shows the hash error among its texts, inactive ones included.
            Assert.Contains(box.GetComponentsInChildren<Text>(true), t => t.text != null && t.text.Contains("Unexpected transaction hash"));

            // Confirming the box within a frame restarts the game: it is not initialized at once,
            // and the new start loads a profile without the forged name.
            TapInFrame(box.confirmBtn.onClick.Invoke);
            Assert.False(GameApp.Instance.IsInitialized);
            StartGame();
            Assert.NotEqual("Forged", R.profile.PlayerInfo.Name);
        });
    }

    [Fact]
    public void ReplayedTimeNeverGoesBackNorRunsAheadOfTheHost()
    {
        var time = new ManualTrustedTime();
        var now = DateTime.UtcNow;
        // With a three-hour offset, the trusted time is the set time plus the offset.
        time.SetTimeAndValidate(now, TimeSpan.FromHours(3));
        Assert.Equal(now + TimeSpan.FromHours(3), time.TrustedTime);
        time.SetTimeAndValidate(now, TimeSpan.Zero);
        // A time one second before the last one set throws, and the trusted time stays at the last
        // value.
        Assert.Throws<Exception>(() => time.SetTimeAndValidate(now.AddSeconds(-1), TimeSpan.Zero));
        Assert.Equal(now, time.TrustedTimeUtc);

        // With host validation on and a five-minute window, four minutes ahead passes and ten
        // minutes ahead throws.
        time.SetShouldValidateWithHostTime(true, TimeSpan.FromMinutes(5));
        time.SetTimeAndValidate(now.AddMinutes(4), TimeSpan.Zero);
        Assert.Throws<Exception>(() => time.SetTimeAndValidate(now.AddMinutes(10), TimeSpan.Zero));
    }
}
