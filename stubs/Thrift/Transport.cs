// Replacement for the Apache Thrift C# runtime (0.9 synchronous API): transports (memory, stream, TCP socket, server socket).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Thrift.Transport
{
    public abstract class TTransport : IDisposable
    {
        public abstract bool IsOpen { get; }
        public abstract void Open();
        public abstract void Close();
        public abstract int Read(byte[] buf, int off, int len);
        public abstract void Write(byte[] buf, int off, int len);

        public virtual void Flush() { }

        // Reads exactly len bytes, or throws EndOfFile when the other side has no more.
        public int ReadAll(byte[] buf, int off, int len)
        {
            int got = 0;
            while (got < len)
            {
                int ret = Read(buf, off + got, len - got);
                if (ret <= 0)
                {
                    throw new TTransportException(TTransportException.ExceptionType.EndOfFile, "Cannot read, remote side has closed");
                }
                got += ret;
            }
            return got;
        }

        // As in Thrift 0.9, only transports that support asynchronous flushing override these.
        public virtual IAsyncResult BeginFlush(AsyncCallback callback, object state)
        {
            throw new TTransportException(TTransportException.ExceptionType.Unknown, "Asynchronous operations are not supported by this transport.");
        }

        public virtual void EndFlush(IAsyncResult asyncResult)
        {
            throw new TTransportException(TTransportException.ExceptionType.Unknown, "Asynchronous operations are not supported by this transport.");
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
        }
    }

    // Writes append at the end; reads consume from the front, so one buffer can be written and then read back.
    public class TMemoryBuffer : TTransport
    {
        private MemoryStream stream = new MemoryStream();
        private long readPosition;

        public TMemoryBuffer()
        {
        }

        public TMemoryBuffer(byte[] buf)
        {
            SetBuffer(buf);
        }

        // Replaces the contents with buf and reads from its start.
        public void SetBuffer(byte[] buf)
        {
            stream = new MemoryStream();
            stream.Write(buf, 0, buf.Length);
            readPosition = 0;
        }

        public byte[] GetBuffer()
        {
            return stream.ToArray();
        }

        public override bool IsOpen { get { return true; } }
        public override void Open() { }
        public override void Close() { }

        /// <summary>
        /// Reads keep their own position apart from writes, unlike the Thrift TMemoryBuffer, where
        /// reads and writes share the one MemoryStream position, so written bytes are not read back
        /// there without moving it.
        /// </summary>
        public override int Read(byte[] buf, int off, int len)
        {
            stream.Position = readPosition;
            int got = stream.Read(buf, off, len);
            readPosition += got;
            return got;
        }

        public override void Write(byte[] buf, int off, int len)
        {
            stream.Position = stream.Length;
            stream.Write(buf, off, len);
        }
    }

    public class TStreamTransport : TTransport
    {
        protected Stream inputStream;
        protected Stream outputStream;

        protected TStreamTransport()
        {
        }

        public TStreamTransport(Stream inputStream, Stream outputStream)
        {
            this.inputStream = inputStream;
            this.outputStream = outputStream;
        }

        public override bool IsOpen { get { return true; } }
        public override void Open() { }

        public override void Close()
        {
            if (outputStream != null)
            {
                outputStream.Close();
                outputStream = null;
            }
            if (inputStream != null)
            {
                inputStream.Close();
                inputStream = null;
            }
        }

        public override int Read(byte[] buf, int off, int len)
        {
            if (inputStream == null)
            {
                throw new TTransportException(TTransportException.ExceptionType.NotOpen, "Cannot read from null inputstream");
            }
            return inputStream.Read(buf, off, len);
        }

        public override void Write(byte[] buf, int off, int len)
        {
            if (outputStream == null)
            {
                throw new TTransportException(TTransportException.ExceptionType.NotOpen, "Cannot write to null outputstream");
            }
            outputStream.Write(buf, off, len);
        }

        public override void Flush()
        {
            if (outputStream == null)
            {
                throw new TTransportException(TTransportException.ExceptionType.NotOpen, "Cannot flush null outputstream");
            }
            outputStream.Flush();
        }
    }

    // TCP client transport; output is buffered until Flush.
    public class TSocket : TStreamTransport
    {
        private readonly string host;
        private readonly int port;
        private TcpClient client;

        public TSocket(string host, int port)
        {
            this.host = host;
            this.port = port;
        }

        public TSocket(TcpClient client)
        {
            this.client = client;
            if (IsOpen)
            {
                SetStreams();
            }
        }

        public override bool IsOpen { get { return client != null && client.Connected; } }

        public override void Open()
        {
            if (IsOpen)
            {
                throw new TTransportException(TTransportException.ExceptionType.AlreadyOpen, "Socket already connected");
            }
            // There is no check for a port of zero or less here, unlike the Thrift TSocket, which
            // throws NotOpen before trying to connect.
            if (string.IsNullOrEmpty(host))
            {
                throw new TTransportException(TTransportException.ExceptionType.NotOpen, "Cannot open null host");
            }
            client = new TcpClient();
            try
            {
                client.Connect(host, port);
            }
            catch (SocketException e)
            {
                client.Close();
                client = null;
                throw new TTransportException(TTransportException.ExceptionType.NotOpen, e.Message);
            }
            SetStreams();
        }

        private void SetStreams()
        {
            NetworkStream stream = client.GetStream();
            inputStream = stream;
            // Writes go through a BufferedStream and reach the socket only on Flush or Close,
            // unlike the Thrift 0.9 TSocket, which writes straight to the NetworkStream and leaves
            // buffering to TBufferedTransport.
            outputStream = new BufferedStream(stream);
        }

        public override void Close()
        {
            base.Close();
            if (client != null)
            {
                client.Close();
                client = null;
            }
        }
    }

    public abstract class TServerTransport
    {
        public abstract void Listen();
        public abstract TTransport Accept();
        public abstract void Close();
    }

    // Listens on the given TCP port (all interfaces, as Thrift 0.9 does); each accepted client is a TSocket.
    public class TServerSocket : TServerTransport
    {
        private readonly int port;
        private TcpListener server;

        public TServerSocket(int port)
        {
            this.port = port;
        }

        public override void Listen()
        {
            if (server == null)
            {
                server = new TcpListener(IPAddress.Any, port);
                server.Start();
            }
        }

        public override TTransport Accept()
        {
            TcpListener listener = server;
            if (listener == null)
            {
                throw new TTransportException(TTransportException.ExceptionType.NotOpen, "No underlying server socket.");
            }
            try
            {
                return new TSocket(listener.AcceptTcpClient());
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                throw new TTransportException(TTransportException.ExceptionType.Unknown, e.ToString());
            }
        }

        public override void Close()
        {
            if (server != null)
            {
                server.Stop();
                server = null;
            }
        }
    }
}
