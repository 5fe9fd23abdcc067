// Stand-in for Thread Ninja (coroutines that hop between a worker thread and Unity's): the routine runs to its end
// on the calling thread in one go, so jumping between threads is a plain step; its result and any error are the same.
using System;
using System.Collections;
using UnityEngine;

namespace ThreadNinja
{
    public enum TaskState { Init, Running, Done, Error }

    public static class Ninja
    {
        public static readonly object JumpToUnity = new object();
    }

    // Yielded by the starting coroutine, which waits until the routine has ended.
    public class Task : IEnumerator
    {
        readonly IEnumerator routine;

        public Task(IEnumerator routine) { this.routine = routine; }

        public TaskState State { get; private set; }

        public Exception Exception { get; private set; }

        public object Current { get { return null; } }

        public bool MoveNext()
        {
            if (State != TaskState.Init) return false;
            State = TaskState.Running;
            try
            {
                while (routine.MoveNext()) { }
                State = TaskState.Done;
            }
            catch (Exception e)
            {
                Exception = e;
                State = TaskState.Error;
            }
            return false;
        }

        public void Reset() { }
    }

    public static class TaskExtension
    {
        public static Coroutine StartCoroutineAsync(this MonoBehaviour behaviour, IEnumerator routine, out Task task)
        {
            task = new Task(routine);
            return behaviour.StartCoroutine(task);
        }
    }
}
