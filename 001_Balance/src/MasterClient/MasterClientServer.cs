/*
 * Hosts the Thrift ProfileService for the master client on a background thread. Awake wraps
 * MasterProfileService in the processor and takes the port from the "port" argument, or from
 * defaultPort. It then starts a thread that blocks in Serve. Update checks that thread every frame
 * and quits once it has died, while OnApplicationQuit stops the server and aborts a thread that is
 * still running.
 */
using UnityEngine;

using System.Threading;
using Thrift.Transport;
using Thrift.Protocol;
using Thrift.Collections;
using Thrift.Server;
using Thrift.Unity.Server;
using NetworkProtocol.MasterClient;

namespace MasterClient
{
    public class MasterClientServer : MonoBehaviour
    {
        [SerializeField]
        protected int defaultPort = 9000;

        private TServer server;
        private Thread serverThread;

        class Log : LogModule<LogModuleConfigs.MasterClient> { }

        private void Awake()
        {
            var processor = new ProfileService.Processor(new MasterProfileService());
            int port;
            // A missing or non-numeric "port" value falls back to defaultPort, so "abc" gives 9000
            // with the serialized default.
            if (!int.TryParse(CommandLine.Get("port"), out port))
            {
                port = defaultPort;
            }
            TServerTransport serverTransport = new TServerSocket(port);
            // Server errors reach the module log through this callback.
            server = new TUnityThreadedServer(processor, serverTransport, (msg) => Log.e("Server error: " + msg));
            Log.i("Starting server at port: {0}", port);
            serverThread = new Thread(doServer);
            serverThread.Start();
        }

        private void doServer()
        {
            Log.i("Serving...");
            // Serve blocks this thread; once it returns the thread ends, and Update then treats
            // that as fatal.
            server.Serve();
        }

        private void Update()
        {
            if (!serverThread.IsAlive)
            {
                Log.e("ServerThread dead. Shutting down.");
                if (Debug.isDebugBuild)
                {
                    Debug.DebugBreak();
                }
                Application.Quit();
            }
        }

        private void OnApplicationQuit()
        {
            if (server != null)
            {
                Log.i("Server stop");
                server.Stop();
                server = null;
            }
            if (serverThread != null && serverThread.IsAlive)
            {
                // Abort covers a thread that is still alive after Stop.
                serverThread.Abort();
            }
        }
    }
}
