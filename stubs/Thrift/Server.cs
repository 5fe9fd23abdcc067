// Replacement for the Apache Thrift C# runtime (0.9 synchronous API): TServer, the base of the game's server classes.
using Thrift.Transport;

namespace Thrift.Server
{
    public abstract class TServer
    {
        public delegate void LogDelegate(string str);

        protected TProcessor processor;
        protected TServerTransport serverTransport;
        protected LogDelegate logDelegate;

        protected TServer(TProcessor processor, TServerTransport serverTransport, LogDelegate logDelegate)
        {
            this.processor = processor;
            this.serverTransport = serverTransport;
            this.logDelegate = logDelegate;
        }

        // Blocks, accepting clients and processing their calls, until Stop.
        public abstract void Serve();
        public abstract void Stop();
    }
}
