/*
 * Serve listens and, for each accepted client, starts a background thread running ServeClient.
 * That thread loops: ReadCall copies the raw bytes of one message off the connection, and
 * Dispatcher.Process queues them and blocks. On the main thread, Dispatcher.Update drains the
 * queue, runs the processor between memory buffers and wakes each waiting thread with its reply or
 * error. The stop flag and the locked call queue are the only state the threads share. The
 * constructor must run before Serve, because it creates the dispatcher that every client thread
 * relies on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Thrift.Protocol;
using Thrift.Server;
using Thrift.Transport;
using UnityEngine;

namespace Thrift.Unity.Server
{
    /// <summary>
    /// A Thrift server whose Serve runs on its own thread: it accepts clients, and a thread per
    /// client reads each call in full. The call itself is processed on the engine's main thread,
    /// in the next frame's Update, because the services use the engine; its reply is then sent back
    /// from the client's thread. Binary protocol both ways.
    /// </summary>
    public class TUnityThreadedServer : TServer
    {
        /// <summary>
        /// Volatile because Stop sets it on one thread while Serve and every client thread read it
        /// in their loops.
        /// </summary>
        private volatile bool stop;
        private readonly Dispatcher dispatcher;

        /// <summary>
        /// Must be created on the main thread; it adds the object whose Update processes the
        /// calls.
        /// </summary>
        public TUnityThreadedServer(TProcessor processor, TServerTransport serverTransport, LogDelegate logDelegate)
            : base(processor, serverTransport, logDelegate)
        {
            // DontDestroyOnLoad keeps the dispatcher alive across scene loads; without it, Update
            // would stop running and client threads would wait on their calls indefinitely.
            var go = new GameObject("TUnityThreadedServer");
            UnityEngine.Object.DontDestroyOnLoad(go);
            dispatcher = go.AddComponent<Dispatcher>();
            dispatcher.processor = processor;
        }

        public override void Serve()
        {
            try
            {
                serverTransport.Listen();
            }
            catch (TTransportException e)
            {
                logDelegate("Could not listen: " + e.Message);
                return;
            }
            // Accept blocks; Stop closes the server transport, so an Accept failure after stop is
            // set is expected and is not logged.
            while (!stop)
            {
                try
                {
                    TTransport client = serverTransport.Accept();
                    var thread = new Thread(() => ServeClient(client));
                    // Background threads don't keep the process alive when the engine quits.
                    thread.IsBackground = true;
                    thread.Start();
                }
                catch (TTransportException e)
                {
                    if (!stop)
                    {
                        logDelegate(e.ToString());
                    }
                }
            }
        }

        public override void Stop()
        {
            stop = true;
            serverTransport.Close();
        }

        private void ServeClient(TTransport client)
        {
            try
            {
                // One connection carries any number of calls, each read, processed and answered
                // before the next is read.
                while (!stop)
                {
                    byte[] request = ReadCall(client);
                    byte[] reply = dispatcher.Process(request);
                    client.Write(reply, 0, reply.Length);
                    client.Flush();
                }
            }
            catch (TTransportException)
            {
                // The client closed the connection.
            }
            catch (Exception e)
            {
                logDelegate(e.ToString());
            }
            // Reached on every way out of the loop, whether stop was set, the client disconnected
            // or processing failed.
            client.Close();
        }

        // Reads one whole message from the client and returns its bytes.
        private static byte[] ReadCall(TTransport client)
        {
            // The recorder copies each byte the protocol pulls from the client, so afterwards it
            // holds exactly one message: header, arguments and end.
            var recorder = new RecordingTransport(client);
            var prot = new TBinaryProtocol(recorder);
            prot.ReadMessageBegin();
            // Skip walks the argument struct field by field without knowing the service, consuming
            // precisely its bytes.
            TProtocolUtil.Skip(prot, TType.Struct);
            prot.ReadMessageEnd();
            return recorder.Recorded;
        }

        private class RecordingTransport : TTransport
        {
            private readonly TTransport inner;
            private readonly MemoryStream recorded = new MemoryStream();

            public RecordingTransport(TTransport inner)
            {
                this.inner = inner;
            }

            public byte[] Recorded { get { return recorded.ToArray(); } }
            public override bool IsOpen { get { return inner.IsOpen; } }
            public override void Open() { }
            public override void Close() { }
            public override void Write(byte[] buf, int off, int len) { throw new NotSupportedException(); }

            public override int Read(byte[] buf, int off, int len)
            {
                int got = inner.Read(buf, off, len);
                // Only the bytes actually received are recorded, so a short read adds only what
                // arrived.
                recorded.Write(buf, off, got);
                return got;
            }
        }

        private class Dispatcher : MonoBehaviour
        {
            private class Call
            {
                public byte[] request;
                public byte[] reply;
                public Exception error;
                /// <summary>
                /// The client thread waits on this event; the main thread sets it after filling
                /// reply or error.
                /// </summary>
                public readonly ManualResetEvent done = new ManualResetEvent(false);
            }

            private readonly Queue<Call> calls = new Queue<Call>();
            public TProcessor processor;

            // Called from a client's thread; blocks until the main thread has processed the call.
            public byte[] Process(byte[] request)
            {
                var call = new Call { request = request };
                // Client threads enqueue while the main thread dequeues, so both sides hold this
                // lock.
                lock (calls)
                {
                    calls.Enqueue(call);
                }
                call.done.WaitOne();
                if (call.error != null)
                {
                    // A processing failure is rethrown on the client thread, where ServeClient
                    // catches it and closes the connection.
                    throw call.error;
                }
                return call.reply;
            }

            private void Update()
            {
                // Drains every queued call in one frame; the lock is held only while dequeuing, so
                // clients can enqueue during processing.
                while (true)
                {
                    Call call;
                    lock (calls)
                    {
                        if (calls.Count == 0)
                        {
                            return;
                        }
                        call = calls.Dequeue();
                    }
                    try
                    {
                        var output = new TMemoryBuffer();
                        // The recorded request bytes are wrapped in a fresh memory buffer, so the
                        // processor reads the same message ReadCall captured.
                        processor.Process(new TBinaryProtocol(new TMemoryBuffer(call.request)), new TBinaryProtocol(output));
                        call.reply = output.GetBuffer();
                    }
                    catch (Exception e)
                    {
                        call.error = e;
                    }
                    // Set runs after reply or error is filled, whether or not processing threw, so
                    // the waiting thread always sees the outcome.
                    call.done.Set();
                }
            }
        }
    }
}
