// Replacement for the Apache Thrift C# runtime (0.9 synchronous API): the exception types.
using System;
using Thrift.Protocol;

namespace Thrift
{
    public class TException : Exception
    {
        public TException() { }
        public TException(string message) : base(message) { }
    }

    public class TApplicationException : TException
    {
        public enum ExceptionType
        {
            Unknown, UnknownMethod, InvalidMessageType, WrongMethodName, BadSequenceID,
            MissingResult, InternalError, ProtocolError, InvalidTransform, InvalidProtocol, UnsupportedClientType
        }

        protected ExceptionType type;

        public TApplicationException() { }

        public TApplicationException(ExceptionType type, string message) : base(message)
        {
            this.type = type;
        }

        public static TApplicationException Read(TProtocol iprot)
        {
            string message = null;
            ExceptionType type = ExceptionType.Unknown;
            iprot.ReadStructBegin();
            while (true)
            {
                TField field = iprot.ReadFieldBegin();
                if (field.Type == TType.Stop)
                {
                    break;
                }
                if (field.ID == 1 && field.Type == TType.String)
                {
                    message = iprot.ReadString();
                }
                else if (field.ID == 2 && field.Type == TType.I32)
                {
                    type = (ExceptionType)iprot.ReadI32();
                }
                else
                {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
            return new TApplicationException(type, message);
        }

        public void Write(TProtocol oprot)
        {
            oprot.WriteStructBegin(new TStruct("TApplicationException"));
            if (!string.IsNullOrEmpty(Message))
            {
                oprot.WriteFieldBegin(new TField("message", TType.String, 1));
                oprot.WriteString(Message);
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldBegin(new TField("type", TType.I32, 2));
            oprot.WriteI32((int)type);
            oprot.WriteFieldEnd();
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }
    }
}

namespace Thrift.Protocol
{
    public class TProtocolException : TException
    {
        /// <summary>
        /// Only these four codes exist here; Thrift also defines UNKNOWN (0), SIZE_LIMIT (3) and
        /// DEPTH_LIMIT (6). Code outside subclasses cannot read the stored code back.
        /// </summary>
        public const int INVALID_DATA = 1;
        public const int NEGATIVE_SIZE = 2;
        public const int BAD_VERSION = 4;
        public const int NOT_IMPLEMENTED = 5;

        protected int type;

        public TProtocolException(int type, string message) : base(message)
        {
            this.type = type;
        }
    }
}

namespace Thrift.Transport
{
    public class TTransportException : TException
    {
        public enum ExceptionType { Unknown, NotOpen, AlreadyOpen, TimedOut, EndOfFile }

        protected ExceptionType type;

        public TTransportException(ExceptionType type, string message) : base(message)
        {
            this.type = type;
        }
    }
}
