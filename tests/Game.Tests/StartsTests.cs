/*
 * Runs the player's named starts through Program.starts and checks what they print to the engine
 * log or serve over a socket. Play hooks the log, runs a start with its arguments, and steps the
 * loop until the start's result completes. It always unhooks its own handler and those of the
 * applications the start created, so later tests see no stray listeners. The master client test
 * talks Thrift on the loopback port through Serve, which runs each blocking call off the main
 * thread while frames answer it. The bot sets in B.gameSettings supply the expected squad names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Balance;
using MasterClient;
using NetworkProtocol;
using NetworkProtocol.Battle;
using NetworkProtocol.MasterClient;
using NetworkProtocol.Server;
using NetworkProtocol.Server.Transactions;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;
using Xunit;

// The player's starts, as its command line runs them (stubs/Player: `<start> [options]`).
public class StartsTests
{
    // Runs a start's command until its work ends and gives the engine log's messages; `scene` runs before the first frame.
    static List<string> Play(string[] command, Action scene = null)
    {
        var log = new List<string>();
        Application.LogCallback handler = (message, stackTrace, type) => log.Add(message);
        // Every message logged while the start runs is collected; the finally block removes the
        // handler even when the start throws.
        Application.logMessageReceived += handler;
        try
        {
            // The first word picks the start and the rest are its arguments: { "autotest",
            // "Arena", "-repeatCount", "2" } calls "autotest" with the last three. The value
            // returned is what Loop.Run waits on.
            var done = Program.starts[command[0]](command.Skip(1).ToArray());
            if (scene != null) scene();
            // The player's frames begin at 0; here earlier tests have stepped them, so the first frame runs before `done` is asked.
            Loop.Step();
            Loop.Run(done, 100000);
        }
        finally
        {
            Application.logMessageReceived -= handler;
            // Runs after every start, including one that threw, so no application created here
            // stays subscribed to the log.
            Unhook();
        }
        return log;
    }

    // The game's applications hook the log events for the life of the process; a test removes the hooks of its own.
    static void Unhook()
    {
        foreach (var app in UnityEngine.Object.FindObjectsOfType<AutoTestApplication>())
        {
            // CreateDelegate builds a delegate with the same target and method as the one the
            // application added; delegates with equal target and method compare equal, so -=
            // removes the original.
            Application.logMessageReceived -= (Application.LogCallback)Delegate.CreateDelegate(typeof(Application.LogCallback), app, "OnLogMessage");
            Application.logMessageReceivedThreaded -= (Application.LogCallback)Delegate.CreateDelegate(typeof(Application.LogCallback), app, "OnLogMessageThreaded");
        }
        foreach (var app in UnityEngine.Object.FindObjectsOfType<MasterClientApplication>())
            Logger.OnLogEvent -= (Logger.OnLogEventDelegate)Delegate.CreateDelegate(typeof(Logger.OnLogEventDelegate), app, "OnLogEvent");
    }

    // A count of a printed score, e.g. w in "knight,archer,\tw:3,l:1,d:0".
    static int Count(string line, string key)
    {
        // Captures the digits after the key and a colon: for "w:3,l:1" and key "l", Groups[1] is
        // "1". When the key is absent the group is empty and int.Parse throws.
        return int.Parse(Regex.Match(line, key + @":(\d+)").Groups[1].Value);
    }

    [Fact]
    public void ArenaPlaysARoundRobinOfTheBalanceBotsAndPrintsDamageAndScores()
    {
        MainThread.Run(() =>
        {
            var log = Play(new[] { "autotest", "Arena", "-repeatCount", "2" });
            // Each set becomes its card names, each followed by a comma, such as "knight,archer,",
            // which is the form the score lines begin with.
            var sets = B.gameSettings.botGenerator.sets.Select(s => string.Concat(s.cards.Select(c => c.name + ","))).ToList();
            // The damage table is the single message that starts with the first set's first card
            // name and a tab; each of its lines must be a word, a tab and a number.
            var cards = log.Single(m => m.StartsWith(sets[0].Split(',')[0] + "\t")).Trim().Split('\n');
            Assert.All(cards, line => Assert.Matches(@"^\w+\t\d+$", line));
            var scores = log.Single(m => m.Contains("\tw:")).Trim().Split('\n');
            Assert.Equal(sets, scores.Select(line => line.Split('\t')[0]));
            var wins = scores.Sum(line => Count(line, "w"));
            // Each game gives one win and one loss, or a draw to both sides, so games equal wins
            // plus half the draws. Two repeats over ordered pairs of n sets make 2·n·(n−1) games:
            // with 3 sets that is 12, for example 10 wins plus 4 draw counts halved.
            Assert.Equal(2 * sets.Count * (sets.Count - 1), wins + scores.Sum(line => Count(line, "d")) / 2);
            Assert.Equal(wins, scores.Sum(line => Count(line, "l")));
            // The log also holds a line for the first set that carries no w: count, apart from the
            // score table.
            Assert.Contains(log, m => m.StartsWith(sets[0] + "\t") && !m.Contains("w:"));
        });
    }

    [Fact]
    public void HeroBalancePrintsTheWinRatesOfTheBalanceSquadsAgainstEachOther()
    {
        MainThread.Run(() =>
        {
            var log = Play(new[] { "autotest", "HeroBalance", "-seedCount", "3" });
            var squads = B.gameSettings.botGenerator.sets.Select(s => string.Join(",", s.cards.Select(c => c.name))).ToList();
            // The win-rate table is the single message that starts with a tab. Its header lists
            // the squads joined by tabs, with no trailing comma unlike Arena's format, and each
            // further row begins with one squad.
            var table = log.Single(m => m.StartsWith("\t")).Trim('\n').Split('\n');
            Assert.Equal("\t" + string.Join("\t", squads), table[0]);
            Assert.Equal(squads, table.Skip(1).Select(row => row.Split('\t')[0]));
            var rows = log.Single(m => m.Contains("\tw:")).Split('\n');
            Assert.Equal(squads, rows.Select(row => row.Split('\t')[0]));
            // Each squad's w, l and d counts add up to 2 × seedCount × the other squads: with 4
            // squads and seedCount 3, every row totals 18.
            Assert.All(rows, row => Assert.Equal(2 * 3 * (squads.Count - 1), Count(row, "w") + Count(row, "l") + Count(row, "d")));
        });
    }

    [Fact]
    public void CrusadeFetchesItsDecksFromTheEmulatedServiceAndPrintsTheWaveStatistics()
    {
        MainThread.Run(() =>
        {
            var log = Play(new[] { "autotest", "Crusade", "-count", "4" });
            // With -count 4 the message of lines in the form "N :" must hold exactly four lines.
            Assert.Equal(4, log.Single(m => Regex.IsMatch(m, @"^\d+ :")).Trim().Split('\n').Length);
            // Substring(9) drops the nine characters of "Max wave " (and of "Min wave " below),
            // leaving the number.
            var max = int.Parse(log.Single(m => m.StartsWith("Max wave ")).Substring(9));
            var min = int.Parse(log.Single(m => m.StartsWith("Min wave ")).Substring(9));
            Assert.InRange(min, 0, max);
            // A plain "Average " line and a separate "Average time " line must both appear.
            Assert.Contains(log, m => m.StartsWith("Average ") && !m.StartsWith("Average time"));
            Assert.Contains(log, m => m.StartsWith("Average time "));
            var histogram = log.Last().Trim().Split('\n').Select(line => line.Split(':').Select(int.Parse).ToArray()).ToList();
            Assert.Equal(4, histogram.Sum(h => h[1]));
            // The last message is a histogram of "wave:count" lines. Its counts cover all four
            // runs, and its first and last waves equal the printed minimum and maximum, so the
            // lines run from low wave to high.
            Assert.Equal(new[] { min, max }, new[] { histogram.First()[0], histogram.Last()[0] });
            // A count of zero stops after the first fetch.
            log = Play(new[] { "autotest", "Crusade", "-count", "0" });
            Assert.Single(log.Single(m => Regex.IsMatch(m, @"^\d+ :")).Trim().Split('\n'));
        });
    }

    [Fact]
    public void CrusadePresetAsksTheAutoTestServerForRivalsAndPrintsEachWaveOfThePresetSquad()
    {
        MainThread.Run(() =>
        {
            // The start switches this build's settings to the real server; later tests keep the emulated one.
            var emulated = typeof(RuntimeSettings).GetField("isEmulatedServer", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            try
            {
                // The server draws its rivals' ranks at random, in the balance's range; the preset squad passes waves.
                var log = Play(new[] { "autotest", "CrusadePreset" });
                // All wave results share one message; splitting on the "[WaveResult] " marker
                // gives one entry per wave, each starting with its number.
                var waves = log.Single(m => m.StartsWith("[WaveResult]")).Trim().Split(new[] { "[WaveResult] " }, StringSplitOptions.RemoveEmptyEntries);
                // Wave numbers must run 0, 1, 2, … in order with none missing.
                Assert.Equal(Enumerable.Range(0, waves.Length).Select(i => i.ToString()), waves.Select(w => w.Split(' ')[0]));
                var squad = PresetDeck.Get("preset_squad").cards.Select(c => c.card.name).ToList();
                // Every card named after "Win squad: " in any wave, with the trailing comma
                // dropped, must belong to preset_squad.
                Assert.All(waves, w => Assert.All(Regex.Match(w, @"Win squad: (.*)").Groups[1].Value.TrimEnd(',').Split(','), c => Assert.Contains(c, squad)));
            }
            finally
            {
                // Restores the non-public isEmulatedServer flag even when the run or an assert
                // fails.
                emulated.SetValue(RuntimeSettings.Instance, true);
            }
        });
    }

    [Fact]
    public void AnExceptionInATestIsLoggedAsTheApplicationShutsDownOnIt()
    {
        MainThread.Run(() =>
        {
            // A squad the scene lost: the test breaks on it.
            var log = Play(new[] { "autotest", "HeroBalance" }, () => typeof(HeroBalanceAutoTest).GetField("squads", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(UnityEngine.Object.FindObjectOfType<HeroBalanceAutoTest>(), new BotSettings.Set[] { null }));
            // The scene callback runs after the start has created its HeroBalanceAutoTest and
            // before the first frame, swapping its squads for one null set. The logged line must
            // carry the exception type, a stack trace and the class name.
            Assert.Contains(log, m => m.StartsWith("Got an exception. Shutting down. NullReferenceException: ") && m.Contains(" Stacktrace: ") && m.Contains("HeroBalanceAutoTest"));
        });
    }

    // A call over the socket, answered by the server in the frames that the main thread runs meanwhile.
    static T Serve<T>(Func<T> call)
    {
        // Task.Run puts the blocking call on a pool thread. Meanwhile the main thread steps up to
        // 2000 frames, sleeping 1 ms after each, so the server running in those frames can answer.
        var task = Task.Run(call);
        for (int i = 0; i < 2000 && !task.IsCompleted; i++)
        {
            Loop.Step();
            Thread.Sleep(1);
        }
        if (!task.IsCompleted) throw new TimeoutException();
        // GetAwaiter().GetResult() rethrows the call's own exception rather than an
        // AggregateException, which lets the test assert BalanceSwitchError directly.
        return task.GetAwaiter().GetResult();
    }

    // A client on the emulated server renames its player; its transaction saver holds the batch, and the profile is as the session began.
    static TransactionsBatch RecordBatch(out ServerProfile initial)
    {
        var client = new GameObject("client");
        // The bare client object gets its server services, trusted time and local services before
        // the emulated server authenticates a device and starts a session.
        client.AddComponent<ServerServicesAggregator>().CreateServerServices();
        client.AddComponent<TrustedTimeManager>();
        client.AddComponent<LocalServicesAggregator>();
        var auth = R.server.playerSessionService.authenticate(new AuthenticateRequest { DeviceId = "starts" });
        var start = R.server.playerSessionService.startSession(new StartSessionRequest { AccessToken = auth.Result.AccessToken, ClientVersion = ClientVersion.Generate() });
        TrustedTimeManager.Instance.SetTrustedTime(start.Result.ServerTime);
        // initial is copied before Setup receives the session's profile, so it stays the starting
        // state that ApplyTransactionsToProfile replays from.
        initial = start.Result.ServerProfile.Copy();
        R.services.Setup(start.Result.SessionId, start.Result.ServerProfile, true, false);
        var info = R.profile.PlayerInfo.Copy();
        info.Name = "Starts";
        R.services.progressService.UpdatePlayerInfo(info);
        // One frame runs after the rename before the transaction saver is asked; the first group
        // it offers for saving becomes the batch.
        Loop.Step();
        var saved = R.services.transactionsSaver.GetTransactionForSave().First();
        // The batch carries the session id, a newly generated client version and the raw data of
        // each saved transaction.
        return new TransactionsBatch { SessionId = R.session.SessionId, ClientVersion = ClientVersion.Generate(), Transactions = saved.Select(t => t.data).ToList() };
    }

    [Fact]
    public void TheMasterClientAnswersProfileCallsOnTheLoopbackAddressUntilTheApplicationQuits()
    {
        MainThread.Run(() =>
        {
            var data = Application.persistentDataPath;
            // The master client runs in a new, empty temporary folder; the previous path comes
            // back in finally.
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "starts-" + Guid.NewGuid().ToString("N"));
            try
            {
                // No -port on this process's command line: the server's own default, 9000.
                Program.starts["masterclient"](new string[0]);
                Loop.Step();
                ServerProfile initial;
                var batch = RecordBatch(out initial);
                // Every versioned call below names this balance version taken from the batch.
                var version = batch.ClientVersion.BalanceVersion;
                using (var socket = new TSocket("127.0.0.1", 9000))
                {
                    socket.Open();
                    var client = new ProfileService.Client(new TBinaryProtocol(socket));
                    Assert.Equal(SystemInfo.deviceName, Serve(client.Ping));
                    // A bot made at 5 is named NPC5, and its message box updates a non-empty arena
                    // deck.
                    var bot = Serve(() => client.createBot(version, 5));
                    Assert.Equal("NPC5", bot.ProfileState.Profile.PlayerInfo.Name);
                    Assert.NotEmpty(bot.ServerMessageBox.Messages.Single().UpdateArenaDeck.ArenaDeck.Cards);
                    Assert.Equal(ProfileUpdateManager.CreateProfileFromBalance(), Serve(() => client.CreateProfileFromBalance(version)).Profile);
                    Serve(() => { client.RefreshBalanceFiles(); return 0; });

                    var applied = Serve(() => client.ApplyTransactionsToProfile(initial, batch));
                    Assert.Null(applied.Err);
                    Assert.Equal(batch.Transactions.Last().Id, applied.ProfileState.CurrentTransactionId);
                    Assert.Equal("Starts", applied.ProfileState.Profile.PlayerInfo.Name);
                    // Replaying the batch on initial gives no error, ends at the last
                    // transaction's id, and yields a profile equal to the client's live R.profile.
                    Assert.Equal(R.profile, applied.ProfileState.Profile);

                    // Each failing case alters one field of its own copy, leaving batch intact for
                    // the next case: the client version, the last transaction's hash, and then the
                    // balance version.
                    var other = batch.Copy();
                    other.ClientVersion.Version = "0.0.1";
                    Assert.StartsWith("Master client version mismatch", Serve(() => client.ApplyTransactionsToProfile(initial, other)).Err);
                    var broken = batch.Copy();
                    broken.Transactions.Last().Hash = "0";
                    Assert.Contains("Unexpected transaction hash", Serve(() => client.ApplyTransactionsToProfile(initial, broken)).Err);
                    var unknown = batch.Copy();
                    unknown.ClientVersion.BalanceVersion = "0.0.0-0";
                    // Unlike the two cases above, an unknown balance version is not returned in
                    // Err but raised as BalanceSwitchError, whose Err names the version.
                    Assert.Equal("Can't switch balance to version: 0.0.0-0", Assert.Throws<BalanceSwitchError>(() => Serve(() => client.ApplyTransactionsToProfile(initial, unknown))).Err);
                }
                Application.Quit();
                Loop.Run();
                // After Quit and the frames that follow it, opening a socket on port 9000 must
                // fail.
                Assert.ThrowsAny<Exception>(() => new TSocket("127.0.0.1", 9000).Open());
            }
            finally
            {
                Unhook();
                Application.persistentDataPath = data;
            }
        });
    }

    static NetworkProtocol.Cards.Deck Deck(BotSettings.Set set, int level)
    {
        var deck = new NetworkProtocol.Cards.Deck();
        foreach (var card in set.cards)
            deck.AddCard(new NetworkProtocol.Cards.CardInstance(deck.Cards == null ? 1 : deck.Cards.Count + 1, card, level));
        return deck;
    }

    [Fact]
    public void AReplaySavedByTheBenchIsReadBackByTheBattleTestWithTheOriginalResult()
    {
        MainThread.Run(() =>
        {
            var app = new GameObject("app");
            app.AddComponent<BalanceAccessor>();
            app.AddComponent<GameBalanceSingletones>();
            // Every balance bot set becomes a level-10 deck.
            var sets = B.gameSettings.botGenerator.sets.Select(s => new HeroBalanceAutoTest.WinRateSquad { deck = Deck(s, 10) }).ToList();
            var results = new List<BattleResultCode>();
            // Two battles, the sides swapped: the first replay is kept under another name before the bench saves the second.
            foreach (var name in new[] { "replay_first", "battleInfo" })
            {
                // The first pass puts set 0 against set 1 and the second swaps them, since
                // results.Count is 0 and then 1.
                var battle = new ArenaAutoComplete(sets[results.Count], sets[1 - results.Count], 5);
                var info = battle.GetBattleInfo.Copy();
                // The result is computed on a copy of the battle info and stored in it, so the
                // saved replay carries its own result.
                info.Result = ArenaAutoComplete.PerformAutoBattle(info);
                results.Add(info.Result.ResultCode);
                BattleTestAutoStart.SaveReplay(new BattleReplay { BattleInfo = info });
                if (name != "battleInfo")
                    File.Copy(Path.Combine(Application.dataPath, "battleInfo.txt"), Path.Combine(Application.dataPath, name + ".txt"), true);
            }
            UnityEngine.Object.Destroy(app);
            Loop.Step();
            Assert.Equal(new[] { BattleResultCode.kWin, BattleResultCode.kLose }, results);
            var log = Play(new[] { "battletest", "replay_first", "battleInfo" });
            // The battle test reads both replays in order, and its "[Global] k…" lines must repeat
            // the two recorded result codes.
            Assert.Equal(results.Select(r => "[Global] " + r), log.Where(m => m.StartsWith("[Global] k")));
        });
    }
}
