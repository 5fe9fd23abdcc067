/*
 * Implements every TProtocol write as a no-op and every read as a fresh empty or zero value, so a
 * processor can write a whole reply into it without any bytes being produced.
 */
using Thrift.Transport;

namespace Thrift.Protocol
{
    /// <summary>
    /// A protocol that drops everything written to it, for replies nobody reads (replayed
    /// transactions). Reads give empty values.
    /// </summary>
    public class TDummyProtocol : TProtocol
    {
        /// <summary>
        /// TProtocol's constructor needs a transport, but no method below touches it, so this
        /// memory buffer is never written to or read from.
        /// </summary>
        public TDummyProtocol() : base(new TMemoryBuffer())
        {
        }

        /// <summary>
        /// Writes return at once, so message headers, field headers and values all vanish and
        /// nothing here can fail.
        /// </summary>
        public override void WriteMessageBegin(TMessage message) { }
        public override void WriteMessageEnd() { }
        public override void WriteStructBegin(TStruct struc) { }
        public override void WriteStructEnd() { }
        public override void WriteFieldBegin(TField field) { }
        public override void WriteFieldEnd() { }
        public override void WriteFieldStop() { }
        public override void WriteMapBegin(TMap map) { }
        public override void WriteMapEnd() { }
        public override void WriteListBegin(TList list) { }
        public override void WriteListEnd() { }
        public override void WriteSetBegin(TSet set) { }
        public override void WriteSetEnd() { }
        public override void WriteBool(bool b) { }
        public override void WriteByte(sbyte b) { }
        public override void WriteI16(short i16) { }
        public override void WriteI32(int i32) { }
        public override void WriteI64(long i64) { }
        public override void WriteDouble(double d) { }
        public override void WriteString(string s) { }
        public override void WriteBinary(byte[] b) { }

        /// <summary>
        /// Reads give default headers: a field header of type zero, which Thrift treats as the stop
        /// marker, and collection headers with a count of zero, so a generated Read loop ends at
        /// once.
        /// </summary>
        public override TMessage ReadMessageBegin() { return new TMessage(); }
        public override void ReadMessageEnd() { }
        public override TStruct ReadStructBegin() { return new TStruct(); }
        public override void ReadStructEnd() { }
        public override TField ReadFieldBegin() { return new TField(); }
        public override void ReadFieldEnd() { }
        public override TMap ReadMapBegin() { return new TMap(); }
        public override void ReadMapEnd() { }
        public override TList ReadListBegin() { return new TList(); }
        public override void ReadListEnd() { }
        public override TSet ReadSetBegin() { return new TSet(); }
        public override void ReadSetEnd() { }
        public override bool ReadBool() { return false; }
        public override sbyte ReadByte() { return 0; }
        public override short ReadI16() { return 0; }
        public override int ReadI32() { return 0; }
        public override long ReadI64() { return 0; }
        public override double ReadDouble() { return 0; }
        /// <summary>
        /// String and binary reads give empty values rather than null, so a caller that uses the
        /// result does not meet a null.
        /// </summary>
        public override string ReadString() { return string.Empty; }
        public override byte[] ReadBinary() { return new byte[0]; }
    }
}
