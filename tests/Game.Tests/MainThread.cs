using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// The engine has one main thread; every test runs its engine work on this one, as the player does.
static class MainThread
{
    static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
    public static readonly Thread Thread = new Thread(() => { foreach (var a in work.GetConsumingEnumerable()) a(); }) { IsBackground = true };

    static MainThread() { Thread.Start(); }

    public static void Run(Action action)
    {
        ExceptionDispatchInfo error = null;
        var done = new ManualResetEventSlim();
        work.Add(() =>
        {
            try { UnityEngine.Loop.Reset(); action(); }
            catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
            finally { done.Set(); }
        });
        done.Wait();
        if (error != null) error.Throw();
    }
}
