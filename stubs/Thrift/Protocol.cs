// Replacement for the Apache Thrift C# runtime (0.9 synchronous API): protocol base, wire headers, Skip, multiplexing.
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Transport;

namespace Thrift
{
    public interface TProcessor
    {
        bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);
    }
}

namespace Thrift.Protocol
{
    public enum TType : byte
    {
        Stop = 0, Void = 1, Bool = 2, Byte = 3, Double = 4, I16 = 6, I32 = 8, I64 = 10,
        String = 11, Struct = 12, Map = 13, Set = 14, List = 15
    }

    public enum TMessageType
    {
        Call = 1, Reply = 2, Exception = 3, Oneway = 4
    }

    public interface TAbstractBase
    {
        void Write(TProtocol tProtocol);
    }

    public interface TBase : TAbstractBase
    {
        void Read(TProtocol tProtocol);
    }

    public struct TField
    {
        public TField(string name, TType type, short id) : this()
        {
            Name = name;
            Type = type;
            ID = id;
        }

        public string Name { get; set; }
        public TType Type { get; set; }
        public short ID { get; set; }
    }

    public struct TStruct
    {
        public TStruct(string name) : this()
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    public struct TList
    {
        public TList(TType elementType, int count) : this()
        {
            ElementType = elementType;
            Count = count;
        }

        public TType ElementType { get; set; }
        public int Count { get; set; }
    }

    public struct TSet
    {
        public TSet(TType elementType, int count) : this()
        {
            ElementType = elementType;
            Count = count;
        }

        public TType ElementType { get; set; }
        public int Count { get; set; }
    }

    public struct TMap
    {
        public TMap(TType keyType, TType valueType, int count) : this()
        {
            KeyType = keyType;
            ValueType = valueType;
            Count = count;
        }

        public TType KeyType { get; set; }
        public TType ValueType { get; set; }
        public int Count { get; set; }
    }

    public struct TMessage
    {
        public TMessage(string name, TMessageType type, int seqid) : this()
        {
            Name = name;
            Type = type;
            SeqID = seqid;
        }

        public string Name { get; set; }
        public TMessageType Type { get; set; }
        public int SeqID { get; set; }
    }

    public abstract class TProtocol : IDisposable
    {
        protected TTransport trans;
        private bool disposed;

        protected TProtocol(TTransport trans)
        {
            this.trans = trans;
        }

        public TTransport Transport { get { return trans; } }

        // Disposes the transport once; a repeated Dispose does nothing.
        public void Dispose()
        {
            if (!disposed && trans != null)
            {
                trans.Dispose();
            }
            disposed = true;
        }

        public abstract void WriteMessageBegin(TMessage message);
        public abstract void WriteMessageEnd();
        public abstract void WriteStructBegin(TStruct struc);
        public abstract void WriteStructEnd();
        public abstract void WriteFieldBegin(TField field);
        public abstract void WriteFieldEnd();
        public abstract void WriteFieldStop();
        public abstract void WriteMapBegin(TMap map);
        public abstract void WriteMapEnd();
        public abstract void WriteListBegin(TList list);
        public abstract void WriteListEnd();
        public abstract void WriteSetBegin(TSet set);
        public abstract void WriteSetEnd();
        public abstract void WriteBool(bool b);
        public abstract void WriteByte(sbyte b);
        public abstract void WriteI16(short i16);
        public abstract void WriteI32(int i32);
        public abstract void WriteI64(long i64);
        public abstract void WriteDouble(double d);
        public virtual void WriteString(string s) { WriteBinary(Encoding.UTF8.GetBytes(s)); }
        public abstract void WriteBinary(byte[] b);

        public abstract TMessage ReadMessageBegin();
        public abstract void ReadMessageEnd();
        public abstract TStruct ReadStructBegin();
        public abstract void ReadStructEnd();
        public abstract TField ReadFieldBegin();
        public abstract void ReadFieldEnd();
        public abstract TMap ReadMapBegin();
        public abstract void ReadMapEnd();
        public abstract TList ReadListBegin();
        public abstract void ReadListEnd();
        public abstract TSet ReadSetBegin();
        public abstract void ReadSetEnd();
        public abstract bool ReadBool();
        public abstract sbyte ReadByte();
        public abstract short ReadI16();
        public abstract int ReadI32();
        public abstract long ReadI64();
        public abstract double ReadDouble();
        public virtual string ReadString() { return Encoding.UTF8.GetString(ReadBinary()); }
        public abstract byte[] ReadBinary();
    }

    public static class TProtocolUtil
    {
        public static void Skip(TProtocol prot, TType type)
        {
            switch (type)
            {
                case TType.Bool: prot.ReadBool(); break;
                case TType.Byte: prot.ReadByte(); break;
                case TType.I16: prot.ReadI16(); break;
                case TType.I32: prot.ReadI32(); break;
                case TType.I64: prot.ReadI64(); break;
                case TType.Double: prot.ReadDouble(); break;
                case TType.String: prot.ReadBinary(); break;
                case TType.Struct:
                    prot.ReadStructBegin();
                    while (true)
                    {
                        TField field = prot.ReadFieldBegin();
                        if (field.Type == TType.Stop)
                        {
                            break;
                        }
                        Skip(prot, field.Type);
                        prot.ReadFieldEnd();
                    }
                    prot.ReadStructEnd();
                    break;
                case TType.Map:
                    TMap map = prot.ReadMapBegin();
                    for (int i = 0; i < map.Count; i++)
                    {
                        Skip(prot, map.KeyType);
                        Skip(prot, map.ValueType);
                    }
                    prot.ReadMapEnd();
                    break;
                case TType.Set:
                    TSet set = prot.ReadSetBegin();
                    for (int i = 0; i < set.Count; i++)
                    {
                        Skip(prot, set.ElementType);
                    }
                    prot.ReadSetEnd();
                    break;
                case TType.List:
                    TList list = prot.ReadListBegin();
                    for (int i = 0; i < list.Count; i++)
                    {
                        Skip(prot, list.ElementType);
                    }
                    prot.ReadListEnd();
                    break;
                default:
                    throw new TProtocolException(TProtocolException.INVALID_DATA, "Unknown field type " + (int)type);
            }
        }
    }

    // Passes every call on to the wrapped protocol; subclasses change the ones they need.
    public abstract class TProtocolDecorator : TProtocol
    {
        private readonly TProtocol wrapped;

        protected TProtocolDecorator(TProtocol protocol) : base(protocol.Transport)
        {
            wrapped = protocol;
        }

        public override void WriteMessageBegin(TMessage message) { wrapped.WriteMessageBegin(message); }
        public override void WriteMessageEnd() { wrapped.WriteMessageEnd(); }
        public override void WriteStructBegin(TStruct struc) { wrapped.WriteStructBegin(struc); }
        public override void WriteStructEnd() { wrapped.WriteStructEnd(); }
        public override void WriteFieldBegin(TField field) { wrapped.WriteFieldBegin(field); }
        public override void WriteFieldEnd() { wrapped.WriteFieldEnd(); }
        public override void WriteFieldStop() { wrapped.WriteFieldStop(); }
        public override void WriteMapBegin(TMap map) { wrapped.WriteMapBegin(map); }
        public override void WriteMapEnd() { wrapped.WriteMapEnd(); }
        public override void WriteListBegin(TList list) { wrapped.WriteListBegin(list); }
        public override void WriteListEnd() { wrapped.WriteListEnd(); }
        public override void WriteSetBegin(TSet set) { wrapped.WriteSetBegin(set); }
        public override void WriteSetEnd() { wrapped.WriteSetEnd(); }
        public override void WriteBool(bool b) { wrapped.WriteBool(b); }
        public override void WriteByte(sbyte b) { wrapped.WriteByte(b); }
        public override void WriteI16(short i16) { wrapped.WriteI16(i16); }
        public override void WriteI32(int i32) { wrapped.WriteI32(i32); }
        public override void WriteI64(long i64) { wrapped.WriteI64(i64); }
        public override void WriteDouble(double d) { wrapped.WriteDouble(d); }
        public override void WriteString(string s) { wrapped.WriteString(s); }
        public override void WriteBinary(byte[] b) { wrapped.WriteBinary(b); }

        public override TMessage ReadMessageBegin() { return wrapped.ReadMessageBegin(); }
        public override void ReadMessageEnd() { wrapped.ReadMessageEnd(); }
        public override TStruct ReadStructBegin() { return wrapped.ReadStructBegin(); }
        public override void ReadStructEnd() { wrapped.ReadStructEnd(); }
        public override TField ReadFieldBegin() { return wrapped.ReadFieldBegin(); }
        public override void ReadFieldEnd() { wrapped.ReadFieldEnd(); }
        public override TMap ReadMapBegin() { return wrapped.ReadMapBegin(); }
        public override void ReadMapEnd() { wrapped.ReadMapEnd(); }
        public override TList ReadListBegin() { return wrapped.ReadListBegin(); }
        public override void ReadListEnd() { wrapped.ReadListEnd(); }
        public override TSet ReadSetBegin() { return wrapped.ReadSetBegin(); }
        public override void ReadSetEnd() { wrapped.ReadSetEnd(); }
        public override bool ReadBool() { return wrapped.ReadBool(); }
        public override sbyte ReadByte() { return wrapped.ReadByte(); }
        public override short ReadI16() { return wrapped.ReadI16(); }
        public override int ReadI32() { return wrapped.ReadI32(); }
        public override long ReadI64() { return wrapped.ReadI64(); }
        public override double ReadDouble() { return wrapped.ReadDouble(); }
        public override string ReadString() { return wrapped.ReadString(); }
        public override byte[] ReadBinary() { return wrapped.ReadBinary(); }
    }

    // Client side of multiplexing: call and oneway message names go out as "Service:method".
    public class TMultiplexedProtocol : TProtocolDecorator
    {
        public const string SEPARATOR = ":";
        private readonly string serviceName;

        public TMultiplexedProtocol(TProtocol protocol, string serviceName) : base(protocol)
        {
            this.serviceName = serviceName;
        }

        public override void WriteMessageBegin(TMessage message)
        {
            if (message.Type == TMessageType.Call || message.Type == TMessageType.Oneway)
            {
                message.Name = serviceName + SEPARATOR + message.Name;
            }
            base.WriteMessageBegin(message);
        }
    }

    // Server side of multiplexing: strips the "Service:" prefix and hands the call to that service's processor.
    public class TMultiplexedProcessor : TProcessor
    {
        private readonly Dictionary<string, TProcessor> processors = new Dictionary<string, TProcessor>();

        public void RegisterProcessor(string serviceName, TProcessor processor)
        {
            processors.Add(serviceName, processor);
        }

        public bool Process(TProtocol iprot, TProtocol oprot)
        {
            // An IOException raised while reading reaches the caller here. Thrift's
            // TMultiplexedProcessor catches it and returns false.
            TMessage message = iprot.ReadMessageBegin();
            if (message.Type != TMessageType.Call && message.Type != TMessageType.Oneway)
            {
                Fail(oprot, message, TApplicationException.ExceptionType.InvalidMessageType, "Message type CALL or ONEWAY expected");
                return false;
            }
            int index = message.Name.IndexOf(TMultiplexedProtocol.SEPARATOR, StringComparison.Ordinal);
            if (index < 0)
            {
                Fail(oprot, message, TApplicationException.ExceptionType.InvalidProtocol, "Service name not found in message name: " + message.Name);
                return false;
            }
            string serviceName = message.Name.Substring(0, index);
            TProcessor processor;
            if (!processors.TryGetValue(serviceName, out processor))
            {
                Fail(oprot, message, TApplicationException.ExceptionType.InternalError, "Service name not found: " + serviceName);
                return false;
            }
            message.Name = message.Name.Substring(index + TMultiplexedProtocol.SEPARATOR.Length);
            return processor.Process(new StoredMessageProtocol(iprot, message), oprot);
        }

        private static void Fail(TProtocol oprot, TMessage message, TApplicationException.ExceptionType type, string text)
        {
            oprot.WriteMessageBegin(new TMessage(message.Name, TMessageType.Exception, message.SeqID));
            new TApplicationException(type, text).Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
        }

        // Gives the service processor the already read message header, without its service prefix.
        private class StoredMessageProtocol : TProtocolDecorator
        {
            private readonly TMessage message;

            public StoredMessageProtocol(TProtocol protocol, TMessage message) : base(protocol)
            {
                this.message = message;
            }

            public override TMessage ReadMessageBegin()
            {
                return message;
            }
        }
    }
}
