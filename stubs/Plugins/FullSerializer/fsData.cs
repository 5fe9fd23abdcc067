// Replacement for the FullSerializer library: fsData (the JSON value tree) and fsResult.
using System;
using System.Collections.Generic;

namespace FullSerializer {
    public enum fsDataType { Array, Object, Double, Int64, Boolean, String, Null }

    /// <summary>
    /// One JSON value. Numbers keep whether they were written as integers (Int64) or not (Double);
    /// AsDouble and AsInt64 each read either kind.
    /// </summary>
    public sealed class fsData {
        private object _value;

        public fsData() { }
        public fsData(bool boolean) { _value = boolean; }
        public fsData(double f) { _value = f; }
        public fsData(Int64 i) { _value = i; }
        public fsData(string str) { _value = str; }
        public fsData(Dictionary<string, fsData> dict) { _value = dict; }
        public fsData(List<fsData> list) { _value = list; }

        public static readonly fsData Null = new fsData();

        public static fsData CreateDictionary() { return new fsData(new Dictionary<string, fsData>(StringComparer.Ordinal)); }
        public static fsData CreateList() { return new fsData(new List<fsData>()); }

        public fsDataType Type {
            get {
                switch (_value) {
                    case null: return fsDataType.Null;
                    case double _: return fsDataType.Double;
                    case Int64 _: return fsDataType.Int64;
                    case bool _: return fsDataType.Boolean;
                    case string _: return fsDataType.String;
                    case Dictionary<string, fsData> _: return fsDataType.Object;
                    default: return fsDataType.Array;
                }
            }
        }

        public bool IsNull { get { return _value == null; } }
        public bool IsDouble { get { return _value is double; } }
        public bool IsInt64 { get { return _value is Int64; } }
        public bool IsBool { get { return _value is bool; } }
        public bool IsString { get { return _value is string; } }
        public bool IsDictionary { get { return _value is Dictionary<string, fsData>; } }
        public bool IsList { get { return _value is List<fsData>; } }

        public bool AsBool { get { return Cast<bool>(); } }
        public double AsDouble { get { return _value is Int64 i ? i : Cast<double>(); } }
        /// <summary>
        /// AsInt64 truncates a Double here (2.7 gives 2), and AsDouble reads an Int64.
        /// FullSerializer's fsData throws InvalidCastException for the other kind.
        /// </summary>
        public Int64 AsInt64 { get { return _value is double d ? (Int64)d : Cast<Int64>(); } }
        public string AsString { get { return Cast<string>(); } }
        public Dictionary<string, fsData> AsDictionary { get { return Cast<Dictionary<string, fsData>>(); } }
        public List<fsData> AsList { get { return Cast<List<fsData>>(); } }

        /// <summary>Turns this value, in place, into an empty dictionary (the serializer wraps values in "$content").</summary>
        internal void BecomeDictionary() { _value = new Dictionary<string, fsData>(StringComparer.Ordinal); }

        internal fsData Clone() { return new fsData { _value = _value }; }

        private T Cast<T>() {
            if (_value is T value) {
                return value;
            }
            throw new InvalidCastException("Unable to cast <" + this + "> (with type = " + Type + ") to type " + typeof(T));
        }

        public override string ToString() { return fsJsonPrinter.CompressedJson(this); }
    }

    /// <summary>
    /// Outcome of a parse or (de)serialization: success or failure plus messages. A success with
    /// messages carries warnings.
    /// </summary>
    public struct fsResult {
        private bool _success;
        private List<string> _messages;

        public static readonly fsResult Success = new fsResult { _success = true };

        public static fsResult Warn(string warning) { return new fsResult { _success = true, _messages = new List<string> { warning } }; }
        public static fsResult Fail(string warning) { return new fsResult { _success = false, _messages = new List<string> { warning } }; }

        public void AddMessage(string message) { (_messages ??= new List<string>()).Add(message); }

        public void AddMessages(fsResult result) {
            if (result._messages != null) {
                (_messages ??= new List<string>()).AddRange(result._messages);
            }
        }

        /// <summary>Fails if either fails; keeps the messages of both.</summary>
        public fsResult Merge(fsResult other) {
            _success = _success && other._success;
            AddMessages(other);
            return this;
        }

        public static fsResult operator +(fsResult a, fsResult b) { return a.Merge(b); }

        public bool Failed { get { return !_success; } }
        public bool Succeeded { get { return _success; } }
        public bool HasWarnings { get { return _messages != null && _messages.Count > 0; } }
        public string FormattedMessages { get { return _messages == null ? string.Empty : string.Join(",\n", _messages); } }

        public fsResult AssertSuccessWithoutWarnings() {
            if (Failed || HasWarnings) {
                throw new Exception(FormattedMessages);
            }
            return this;
        }
    }
}
