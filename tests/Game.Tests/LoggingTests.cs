/*
 * Checks the handlers on Logger.OnLogEvent: they get module messages, engine messages and messages
 * from other threads, in the order they were registered, and they share one event passed by
 * reference. A module's config decides which of its levels get logged at all. Each test removes
 * its handlers, and restores any config it changed, in a finally block.
 */
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

public class LoggingTests
{
    [Fact]
    public void ModuleMessagesEngineMessagesAndOtherThreadsReachTheHandlers()
    {
        MainThread.Run(() =>
        {
            var seen = new List<string>();
            // The first handler appends "!" through the ref parameter, so the second handler's
            // entry shows that both handlers see the same event in registration order.
            Logger.OnLogEventDelegate first = (ref LogEvent e) => { seen.Add(e.logLevel + " " + e.message); e.message += "!"; };
            Logger.OnLogEventDelegate second = (ref LogEvent e) => seen.Add("second " + e.message);
            Logger.OnLogEvent += first;
            Logger.OnLogEvent += second;
            try
            {
                Log.i("count {0}", 3);
                Debug.LogWarning("from the engine");
                var other = new Thread(() => Log.e("from another thread"));
                other.Start();
                other.Join();
                // Only four entries even after Join: the other thread's message has not reached
                // the handlers yet. Module messages carry the "[Global]" prefix; engine messages
                // do not.
                Assert.Equal(new[] { "Info [Global] count 3", "second [Global] count 3!", "Warning from the engine", "second from the engine!" }, seen);
                // One frame delivers the other thread's error, which becomes the fifth entry.
                Loop.Step();
                Assert.Equal("Error [Global] from another thread", seen[4]);
            }
            finally
            {
                Logger.OnLogEvent -= first;
                Logger.OnLogEvent -= second;
            }
        });
    }

    [Fact]
    public void AModuleLogsOnlyTheLevelsItsConfigEnables()
    {
        MainThread.Run(() =>
        {
            var seen = new List<string>();
            Logger.OnLogEventDelegate handler = (ref LogEvent e) => seen.Add(e.message);
            Logger.OnLogEvent += handler;
            var config = LogModuleConfigs.Global.Instance;
            var levels = config.LogLevels;
            try
            {
                // With only Error enabled the info call is dropped; disabling the module then
                // drops an error too, which leaves one entry.
                config.LogLevels = LogLevel.Error;
                Log.i("hidden");
                Log.e("shown");
                config.Enabled = false;
                Log.e("disabled");
                Assert.Equal(new[] { "[Global] shown" }, seen);
            }
            finally
            {
                config.LogLevels = levels;
                config.Enabled = true;
                Logger.OnLogEvent -= handler;
            }
        });
    }
}
