// Stand-in for the Unity engine: the player loop. The host (stubs/Player) and the tests step it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Loop
    {
        internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<Action> nextFrame = new List<Action>();
        static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static int FrameCount { get; private set; }
        public static bool QuitRequested { get; internal set; }

        // True while a coroutine or an Invoke is still to run: the host waits on it for a start whose work then ends.
        public static bool Busy { get { return behaviours.OfType<MonoBehaviour>().Any(m => m.coroutines.Any(c => Runs(m, c))); } }

        internal static void Register(Behaviour b) { behaviours.Add(b); }

        // Runs in the next frame, after its Updates (an animation's end event).
        internal static void InNextFrame(Action action) { nextFrame.Add(action); }

        internal static void ScheduleDestroy(Object obj, float delay) { toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay)); }

        static MethodInfo Find(Type type, string message)
        {
            MethodInfo m;
            var key = (type, message);
            if (!methods.TryGetValue(key, out m))
            {
                for (var t = type; m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(Flags | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == message && x.GetParameters().Length == 0);
                methods[key] = m;
            }
            return m;
        }

        // Sends an engine message (Awake, Start, Update, ...) to a component or asset, as the engine does by name.
        internal static void Call(Object c, string message)
        {
            var m = Find(c.GetType(), message);
            if (m == null) return;
            try
            {
                var result = m.Invoke(c, null);
                if (result is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        // Runs one frame: Start for new behaviours, Update, coroutines, LateUpdate, end-of-frame coroutines, destruction.
        public static void Step()
        {
            FrameCount++;
            Time.Advance();
            var live = behaviours.Where(b => b.isActiveAndEnabled).ToList();
            var due = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (var b in live) if (!b.started && b.isActiveAndEnabled) { b.started = true; b.Call("Start"); }
            foreach (var b in live) if (b.started && b.isActiveAndEnabled) b.Call("Update");
            foreach (var action in due) action();
            // Coroutines run on while their behaviour is disabled, deactivating the object stops them (GameObject.SetActive);
            // Invoke goes on on an inactive object too.
            var running = behaviours.OfType<MonoBehaviour>().Where(m => m.coroutines.Count > 0).ToList();
            foreach (var m in running) foreach (var c in m.coroutines.ToArray()) if (Runs(m, c)) c.Step();
            foreach (var b in live) if (b.started && b.isActiveAndEnabled) b.Call("LateUpdate");
            foreach (var m in running) foreach (var c in m.coroutines.ToArray()) if (Runs(m, c)) c.Step(true);
            foreach (var d in toDestroy.Where(d => d.Value <= Time.time).ToList())
            {
                toDestroy.Remove(d);
                if (d.Key) d.Key.DestroyNow();
            }
            behaviours.RemoveAll(b => b.destroyed);
        }

        static bool Runs(MonoBehaviour m, Coroutine c) { return !m.destroyed && (c.invokeName != null || m.gameObject.activeInHierarchy); }

        // Steps frames until Application.Quit is called, `until` answers true or maxFrames pass; then sends OnApplicationQuit.
        // In real time (the player) a frame waits until the clock has caught up with the game time, as the engine's
        // frame rate does; else (tests) frames follow each other at once.
        public static void Run(Func<bool> until = null, int maxFrames = int.MaxValue, bool realTime = false)
        {
            for (int i = 0; i < maxFrames && !QuitRequested && (until == null || !until()); i++)
            {
                Step();
                while (realTime && Time.realtimeSinceStartup - start < Time.unscaledTime) System.Threading.Thread.Sleep(1);
            }
            Quit();
        }

        static readonly float start = Time.realtimeSinceStartup;

        public static void Quit()
        {
            foreach (var b in behaviours.ToArray()) if (!b.destroyed) b.Call("OnApplicationQuit");
        }

        // Clears every object, so a test starts from an empty scene.
        public static void Reset()
        {
            foreach (var go in GameObject.all.ToArray()) if (!go.destroyed) go.DestroyNow();
            behaviours.Clear();
            nextFrame.Clear();
            toDestroy.Clear();
            QuitRequested = false;
        }
    }
}
