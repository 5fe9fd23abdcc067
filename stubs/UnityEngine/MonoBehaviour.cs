// Stand-in for the Unity engine: MonoBehaviour (coroutines, Invoke, messages run by the frame loop in Loop.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// The routine is started even on an inactive object and runs at once up to its first
        /// yield, while Unity refuses to start a coroutine on an inactive object and logs an error
        /// instead.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(this, routine);
            coroutines.Add(c);
            c.Step();
            return c;
        }
        public Coroutine StartCoroutine(string methodName)
        {
            var c = StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Loop.Flags, null, Type.EmptyTypes, null).Invoke(this, null));
            c.methodName = methodName;
            return c;
        }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in coroutines.Where(c => c.routine == routine).ToArray()) c.Stop(); }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
        public void StopCoroutine(string methodName) { foreach (var c in coroutines.Where(c => c.methodName == methodName).ToArray()) c.Stop(); }
        public void StopAllCoroutines() { foreach (var c in coroutines.Where(c => c.invokeName == null).ToArray()) c.Stop(); }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            StartCoroutine(Invoking(methodName, time, repeatRate));
        }
        IEnumerator Invoking(string methodName, float time, float repeatRate)
        {
            var routine = coroutines.Last();
            routine.invokeName = methodName;
            yield return new WaitForSeconds(time);
            while (true)
            {
                Loop.Call(this, methodName);
                if (repeatRate < 0f) yield break;
                yield return new WaitForSeconds(repeatRate);
            }
        }
        public void CancelInvoke() { foreach (var c in coroutines.Where(c => c.invokeName != null).ToArray()) c.Stop(); }
        public void CancelInvoke(string methodName) { foreach (var c in coroutines.Where(c => c.invokeName == methodName).ToArray()) c.Stop(); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    /// <summary>
    /// Waiting treats this as nothing to wait for, so the coroutine goes on in the next frame's
    /// coroutine pass, while Unity resumes it after the next physics step.
    /// </summary>
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float until;
        public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < until; } }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return predicate(); } }
    }

    // A running coroutine: a stack of nested enumerators and what the top one waits for.
    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingFor;
        float waitUntil;
        int frame = -1;
        internal string invokeName, methodName;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            stack.Push(routine);
        }

        internal void Stop() { done = true; owner.coroutines.Remove(this); }

        bool Waiting()
        {
            var w = waitingFor;
            if (w is WaitForSeconds) return Time.time < waitUntil;
            if (w is Coroutine) return !((Coroutine)w).done;
            if (w is AsyncOperation) return !((AsyncOperation)w).isDone;
            return false;
        }

        // Runs to the next yield; at most once a frame besides at its end, so a coroutine started or resumed
        // in a frame goes on in the next one, as in the engine.
        internal void Step(bool endOfFrame = false)
        {
            if (done || endOfFrame != waitingFor is WaitForEndOfFrame || (!endOfFrame && frame == Loop.FrameCount) || Waiting()) return;
            frame = Loop.FrameCount;
            waitingFor = null;
            while (stack.Count > 0)
            {
                var top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Stop(); Debug.LogException(e); return; }
                if (done) return;
                if (!more) { stack.Pop(); continue; }
                var y = top.Current;
                if (y is IEnumerator && !(y is Coroutine)) { stack.Push((IEnumerator)y); continue; }
                waitingFor = y;
                if (y is WaitForSeconds) waitUntil = Time.time + ((WaitForSeconds)y).seconds;
                return;
            }
            Stop();
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// An operation counts as finished from its creation, so progress reads 1 and a coroutine
        /// yielding one goes on in the next frame, while Unity's operations run over frames and
        /// report progress in between.
        /// </summary>
        public bool isDone { get; internal set; } = true;
        public float progress { get { return isDone ? 1f : 0f; } }
    }
}
