using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Thrift.Transport;
using UnityEngine;

namespace Thrift.Unity.Transport
{
    /// <summary>
    /// Thrift over HTTP through the engine's WWW: each flush posts the written request and the
    /// reply becomes what the next reads return. A root client holds the server url, the
    /// MonoBehaviour that runs the requests and the handlers; child clients post to a path under
    /// their root's url and share its state.
    /// </summary>
    public class TWWWClient : TTransport, ICoroutineController
    {
        /// <summary>
        /// Called every frame while a request runs, and once more with isDone when it ends.
        /// </summary>
        public delegate void WWWExecutingDelegate(float elapsedTime, bool isDone);

        /// <summary>
        /// Runs as a coroutine after a request failed; the request is sent again when it leaves
        /// shouldRetry true.
        /// </summary>
        public delegate IEnumerator WWWErrorHandlerDelegate(string errorText, WWW wwwWithError, Ref<bool> shouldRetry);

        /// <summary>
        /// Null on the root; Root then resolves to the client itself.
        /// </summary>
        private readonly TWWWClient root;
        private readonly MonoBehaviour owner;
        private readonly string url;
        private bool isOpen;
        // Bumped by Stop and Close on the root; requests started before that are dropped.
        private int generation;
        private MemoryStream requestBuffer = new MemoryStream();
        private MemoryStream responseBuffer = new MemoryStream();

        /// <summary>
        /// Only the root's handlers are called; handlers set on a child are never used.
        /// </summary>
        public WWWExecutingDelegate WWWExecutingHandler { get; set; }
        public WWWErrorHandlerDelegate WWWErrorHandler { get; set; }

        public TWWWClient(MonoBehaviour owner, string url)
        {
            this.owner = owner;
            this.url = url;
        }

        public TWWWClient(TWWWClient parent, string path)
        {
            root = parent.Root;
            owner = parent.owner;
            // Exactly one slash at the join: "base/" or "base" plus "game" both give "base/game".
            url = parent.url.TrimEnd('/') + "/" + path;
        }

        private TWWWClient Root
        {
            get { return root ?? this; }
        }

        public override bool IsOpen
        {
            // A child needs its own Open and an open root.
            get { return isOpen && Root.isOpen; }
        }

        public override void Open()
        {
            isOpen = true;
        }

        public override void Close()
        {
            Stop();
        }

        /// <summary>
        /// Closes the client; on the root this also ends every request still running, with a
        /// transport error.
        /// </summary>
        public void Stop()
        {
            isOpen = false;
            // Running requests watch their root's generation, so Stop on a child only closes the
            // child.
            generation++;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return owner.StartCoroutine(routine);
        }

        public override int Read(byte[] buf, int off, int len)
        {
            return responseBuffer.Read(buf, off, len);
        }

        public override void Write(byte[] buf, int off, int len)
        {
            requestBuffer.Write(buf, off, len);
        }

        /// <summary>
        /// Synchronous Thrift clients cannot use this transport.
        /// </summary>
        public override void Flush()
        {
            throw new TTransportException(TTransportException.ExceptionType.Unknown, "TWWWClient flushes only asynchronously");
        }

        public override IAsyncResult BeginFlush(AsyncCallback callback, object state)
        {
            // The buffer is emptied before the open check, so a refused request's bytes are not
            // sent with the next one.
            byte[] body = requestBuffer.ToArray();
            requestBuffer = new MemoryStream();
            if (!IsOpen)
            {
                throw new TTransportException(TTransportException.ExceptionType.NotOpen, "Transport is not open: " + url);
            }
            var result = new FlushResult(callback, state);
            owner.StartCoroutine(Execute(body, result));
            return result;
        }

        public override void EndFlush(IAsyncResult asyncResult)
        {
            var result = (FlushResult)asyncResult;
            if (result.Error != null)
            {
                throw result.Error;
            }
            // The reply replaces the old buffer, so reads return only this reply.
            responseBuffer = new MemoryStream(result.Response);
        }

        private IEnumerator Execute(byte[] body, FlushResult result)
        {
            TWWWClient r = Root;
            int startGeneration = r.generation;
            // Measured once, so the elapsed time passed to the handler includes all retries.
            float start = UnityEngine.Time.realtimeSinceStartup;
            var headers = new Dictionary<string, string> { { "Content-Type", "application/x-thrift" } };
            while (true)
            {
                // Each retry sends the same body again.
                var www = new WWW(url, body, headers);
                while (!www.isDone)
                {
                    // Checked every frame, so a stop is noticed within one frame even if the
                    // request never ends.
                    if (startGeneration != r.generation)
                    {
                        result.Complete(null, new TTransportException(TTransportException.ExceptionType.NotOpen, "Transport stopped: " + url));
                        yield break;
                    }
                    if (r.WWWExecutingHandler != null)
                    {
                        r.WWWExecutingHandler(UnityEngine.Time.realtimeSinceStartup - start, false);
                    }
                    yield return null;
                }
                if (r.WWWExecutingHandler != null)
                {
                    r.WWWExecutingHandler(UnityEngine.Time.realtimeSinceStartup - start, true);
                }
                if (string.IsNullOrEmpty(www.error))
                {
                    result.Complete(www.bytes, null);
                    yield break;
                }
                var shouldRetry = new Ref<bool>();
                if (r.WWWErrorHandler != null)
                {
                    yield return owner.StartCoroutine(r.WWWErrorHandler(www.error, www, shouldRetry));
                }
                // With no error handler shouldRetry stays false and the error is reported at once;
                // a stop during the handler also ends the loop, with the request's error.
                if (!shouldRetry.value || startGeneration != r.generation)
                {
                    result.Complete(null, new TTransportException(TTransportException.ExceptionType.Unknown, www.error));
                    yield break;
                }
            }
        }

        private class FlushResult : IAsyncResult
        {
            private readonly AsyncCallback callback;
            private readonly ManualResetEvent waitHandle = new ManualResetEvent(false);

            public FlushResult(AsyncCallback callback, object state)
            {
                this.callback = callback;
                AsyncState = state;
            }

            public byte[] Response { get; private set; }
            public Exception Error { get; private set; }
            public object AsyncState { get; private set; }
            public WaitHandle AsyncWaitHandle { get { return waitHandle; } }
            public bool CompletedSynchronously { get { return false; } }
            public bool IsCompleted { get; private set; }

            /// <summary>
            /// The result is filled in and signalled before the callback runs, so the callback may
            /// call EndFlush.
            /// </summary>
            public void Complete(byte[] response, Exception error)
            {
                Response = response;
                Error = error;
                IsCompleted = true;
                waitHandle.Set();
                if (callback != null)
                {
                    callback(this);
                }
            }
        }
    }
}
