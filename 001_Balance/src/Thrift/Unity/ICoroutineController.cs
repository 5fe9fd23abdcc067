using System.Collections;
using UnityEngine;

namespace Thrift.Unity
{
    /// <summary>
    /// A transport that runs the clients' completion coroutines, so calls complete on the engine's
    /// main thread.
    /// </summary>
    public interface ICoroutineController
    {
        Coroutine StartCoroutine(IEnumerator routine);
    }
}
