// Replacement for the Apache Thrift C# runtime (0.9 synchronous API): TJSONProtocol, reading side only (the game only reads with it).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Thrift.Transport;

namespace Thrift.Protocol
{
    // Reads the Thrift JSON encoding: struct {"1":{"str":"x"},...}, list ["i32",2,1,2], map ["str","i32",1,{"k":1}],
    // message [1,"name",type,seqid,...]; map keys and field ids are quoted numbers; binary is base64.
    public class TJSONProtocol : TProtocol
    {
        private readonly Stack<JSONBaseContext> contextStack = new Stack<JSONBaseContext>();
        private JSONBaseContext context;
        private readonly byte[] one = new byte[1];
        private bool hasPeeked;

        public TJSONProtocol(TTransport trans) : base(trans)
        {
            context = new JSONBaseContext(this);
        }

        private class JSONBaseContext
        {
            protected readonly TJSONProtocol proto;

            public JSONBaseContext(TJSONProtocol proto)
            {
                this.proto = proto;
            }

            public virtual void Read() { }
            public virtual bool EscapeNumbers() { return false; }
        }

        private class JSONListContext : JSONBaseContext
        {
            private bool first = true;

            public JSONListContext(TJSONProtocol proto) : base(proto) { }

            public override void Read()
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    proto.ReadJSONSyntaxChar((byte)',');
                }
            }
        }

        // Alternates key and value; keys are strings, so numbers in key place are quoted.
        private class JSONPairContext : JSONBaseContext
        {
            private bool first = true;
            private bool colon = true;

            public JSONPairContext(TJSONProtocol proto) : base(proto) { }

            public override void Read()
            {
                if (first)
                {
                    first = false;
                    colon = true;
                }
                else
                {
                    proto.ReadJSONSyntaxChar(colon ? (byte)':' : (byte)',');
                    colon = !colon;
                }
            }

            public override bool EscapeNumbers() { return colon; }
        }

        private static TType GetTypeIDForTypeName(byte[] name)
        {
            switch (Encoding.UTF8.GetString(name))
            {
                case "tf": return TType.Bool;
                case "i8": return TType.Byte;
                case "i16": return TType.I16;
                case "i32": return TType.I32;
                case "i64": return TType.I64;
                case "dbl": return TType.Double;
                case "str": return TType.String;
                case "rec": return TType.Struct;
                case "map": return TType.Map;
                case "set": return TType.Set;
                case "lst": return TType.List;
                default: throw new TProtocolException(TProtocolException.NOT_IMPLEMENTED, "Unrecognized type");
            }
        }

        private byte Peek()
        {
            if (!hasPeeked)
            {
                trans.ReadAll(one, 0, 1);
                hasPeeked = true;
            }
            return one[0];
        }

        private byte ReadChar()
        {
            byte ch = Peek();
            hasPeeked = false;
            return ch;
        }

        private void ReadJSONSyntaxChar(byte expected)
        {
            byte ch = ReadChar();
            if (ch != expected)
            {
                throw new TProtocolException(TProtocolException.INVALID_DATA, "Unexpected character: " + (char)ch);
            }
        }

        private void PushContext(JSONBaseContext c)
        {
            contextStack.Push(context);
            context = c;
        }

        private void PopContext()
        {
            context = contextStack.Pop();
        }

        private char ReadHexCodeUnit()
        {
            byte[] hex = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                hex[i] = ReadChar();
            }
            return (char)int.Parse(Encoding.ASCII.GetString(hex), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }

        private byte[] ReadJSONString(bool skipContext)
        {
            MemoryStream buffer = new MemoryStream();
            if (!skipContext)
            {
                context.Read();
            }
            ReadJSONSyntaxChar((byte)'"');
            while (true)
            {
                byte ch = ReadChar();
                if (ch == (byte)'"')
                {
                    break;
                }
                if (ch != (byte)'\\')
                {
                    buffer.WriteByte(ch);
                    continue;
                }
                ch = ReadChar();
                switch ((char)ch)
                {
                    case '"': case '\\': case '/': buffer.WriteByte(ch); break;
                    case 'b': buffer.WriteByte((byte)'\b'); break;
                    case 'f': buffer.WriteByte((byte)'\f'); break;
                    case 'n': buffer.WriteByte((byte)'\n'); break;
                    case 'r': buffer.WriteByte((byte)'\r'); break;
                    case 't': buffer.WriteByte((byte)'\t'); break;
                    case 'u':
                        string s = ReadHexCodeUnit().ToString();
                        if (char.IsHighSurrogate(s[0]))
                        {
                            ReadJSONSyntaxChar((byte)'\\');
                            ReadJSONSyntaxChar((byte)'u');
                            s += ReadHexCodeUnit();
                        }
                        byte[] utf8 = Encoding.UTF8.GetBytes(s);
                        buffer.Write(utf8, 0, utf8.Length);
                        break;
                    default:
                        throw new TProtocolException(TProtocolException.INVALID_DATA, "Expected control char");
                }
            }
            return buffer.ToArray();
        }

        private string ReadJSONNumericChars()
        {
            StringBuilder sb = new StringBuilder();
            while ("+-.0123456789Ee".IndexOf((char)Peek()) >= 0)
            {
                sb.Append((char)ReadChar());
            }
            return sb.ToString();
        }

        private long ReadJSONInteger()
        {
            context.Read();
            bool quoted = context.EscapeNumbers();
            if (quoted)
            {
                ReadJSONSyntaxChar((byte)'"');
            }
            string str = ReadJSONNumericChars();
            if (quoted)
            {
                ReadJSONSyntaxChar((byte)'"');
            }
            long value;
            if (!long.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                throw new TProtocolException(TProtocolException.INVALID_DATA, "Bad data encountered in numeric data");
            }
            return value;
        }

        private double ReadJSONDouble()
        {
            context.Read();
            // NaN and the infinities come as strings.
            if (Peek() == (byte)'"')
            {
                // A quoted finite number is accepted here in any position, unlike the Thrift
                // TJSONProtocol, which throws INVALID_DATA for quoted numeric data outside key
                // place unless it is NaN or an infinity.
                return ParseDouble(Encoding.UTF8.GetString(ReadJSONString(true)));
            }
            if (context.EscapeNumbers())
            {
                ReadJSONSyntaxChar((byte)'"');
            }
            return ParseDouble(ReadJSONNumericChars());
        }

        private static double ParseDouble(string str)
        {
            double value;
            if (!double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                throw new TProtocolException(TProtocolException.INVALID_DATA, "Bad data encountered in numeric data");
            }
            return value;
        }

        private void ReadJSONObjectStart()
        {
            context.Read();
            ReadJSONSyntaxChar((byte)'{');
            PushContext(new JSONPairContext(this));
        }

        private void ReadJSONObjectEnd()
        {
            ReadJSONSyntaxChar((byte)'}');
            PopContext();
        }

        private void ReadJSONArrayStart()
        {
            context.Read();
            ReadJSONSyntaxChar((byte)'[');
            PushContext(new JSONListContext(this));
        }

        private void ReadJSONArrayEnd()
        {
            ReadJSONSyntaxChar((byte)']');
            PopContext();
        }

        public override TMessage ReadMessageBegin()
        {
            TMessage message = new TMessage();
            ReadJSONArrayStart();
            if (ReadJSONInteger() != 1)
            {
                throw new TProtocolException(TProtocolException.BAD_VERSION, "Message contained bad version.");
            }
            message.Name = Encoding.UTF8.GetString(ReadJSONString(false));
            message.Type = (TMessageType)ReadJSONInteger();
            message.SeqID = (int)ReadJSONInteger();
            return message;
        }

        public override void ReadMessageEnd() { ReadJSONArrayEnd(); }

        public override TStruct ReadStructBegin()
        {
            ReadJSONObjectStart();
            return new TStruct();
        }

        public override void ReadStructEnd() { ReadJSONObjectEnd(); }

        public override TField ReadFieldBegin()
        {
            TField field = new TField();
            if (Peek() == (byte)'}')
            {
                field.Type = TType.Stop;
            }
            else
            {
                field.ID = (short)ReadJSONInteger();
                ReadJSONObjectStart();
                field.Type = GetTypeIDForTypeName(ReadJSONString(false));
            }
            return field;
        }

        public override void ReadFieldEnd() { ReadJSONObjectEnd(); }

        public override TMap ReadMapBegin()
        {
            ReadJSONArrayStart();
            TType keyType = GetTypeIDForTypeName(ReadJSONString(false));
            TType valueType = GetTypeIDForTypeName(ReadJSONString(false));
            int count = (int)ReadJSONInteger();
            ReadJSONObjectStart();
            return new TMap(keyType, valueType, count);
        }

        public override void ReadMapEnd()
        {
            ReadJSONObjectEnd();
            ReadJSONArrayEnd();
        }

        public override TList ReadListBegin()
        {
            ReadJSONArrayStart();
            TType elementType = GetTypeIDForTypeName(ReadJSONString(false));
            return new TList(elementType, (int)ReadJSONInteger());
        }

        public override void ReadListEnd() { ReadJSONArrayEnd(); }

        public override TSet ReadSetBegin()
        {
            ReadJSONArrayStart();
            TType elementType = GetTypeIDForTypeName(ReadJSONString(false));
            return new TSet(elementType, (int)ReadJSONInteger());
        }

        public override void ReadSetEnd() { ReadJSONArrayEnd(); }

        public override bool ReadBool() { return ReadJSONInteger() != 0; }
        public override sbyte ReadByte() { return (sbyte)ReadJSONInteger(); }
        public override short ReadI16() { return (short)ReadJSONInteger(); }
        public override int ReadI32() { return (int)ReadJSONInteger(); }
        public override long ReadI64() { return ReadJSONInteger(); }
        public override double ReadDouble() { return ReadJSONDouble(); }
        public override string ReadString() { return Encoding.UTF8.GetString(ReadJSONString(false)); }

        public override byte[] ReadBinary()
        {
            string b64 = Encoding.ASCII.GetString(ReadJSONString(false)).TrimEnd('=');
            return Convert.FromBase64String(b64 + new string('=', (4 - b64.Length % 4) % 4));
        }

        private static Exception WriteNotSupported()
        {
            return new NotSupportedException("TJSONProtocol here only reads.");
        }

        /// <summary>
        /// Every write method throws NotSupportedException in this stub, unlike the Thrift
        /// TJSONProtocol, which writes this same JSON encoding.
        /// </summary>
        public override void WriteMessageBegin(TMessage message) { throw WriteNotSupported(); }
        public override void WriteMessageEnd() { throw WriteNotSupported(); }
        public override void WriteStructBegin(TStruct struc) { throw WriteNotSupported(); }
        public override void WriteStructEnd() { throw WriteNotSupported(); }
        public override void WriteFieldBegin(TField field) { throw WriteNotSupported(); }
        public override void WriteFieldEnd() { throw WriteNotSupported(); }
        public override void WriteFieldStop() { throw WriteNotSupported(); }
        public override void WriteMapBegin(TMap map) { throw WriteNotSupported(); }
        public override void WriteMapEnd() { throw WriteNotSupported(); }
        public override void WriteListBegin(TList list) { throw WriteNotSupported(); }
        public override void WriteListEnd() { throw WriteNotSupported(); }
        public override void WriteSetBegin(TSet set) { throw WriteNotSupported(); }
        public override void WriteSetEnd() { throw WriteNotSupported(); }
        public override void WriteBool(bool b) { throw WriteNotSupported(); }
        public override void WriteByte(sbyte b) { throw WriteNotSupported(); }
        public override void WriteI16(short i16) { throw WriteNotSupported(); }
        public override void WriteI32(int i32) { throw WriteNotSupported(); }
        public override void WriteI64(long i64) { throw WriteNotSupported(); }
        public override void WriteDouble(double d) { throw WriteNotSupported(); }
        public override void WriteBinary(byte[] b) { throw WriteNotSupported(); }
    }
}
