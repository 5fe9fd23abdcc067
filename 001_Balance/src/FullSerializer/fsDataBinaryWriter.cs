using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FullSerializer {
    /// <summary>
    /// Writes fsData as bytes that depend only on the data, not on how its JSON was laid out: used
    /// to sign a balance and to check its signature. Changing the format breaks every existing
    /// signature.
    /// </summary>
    public static class fsDataBinaryWriter {
        /// <summary>
        /// The stream is left positioned at its end, so the caller can append more bytes.
        /// </summary>
        public static MemoryStream GenerateBinary(fsData data) {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream, Encoding.UTF8);
            Write(writer, data);
            writer.Flush();
            return stream;
        }

        /// <summary>
        /// Each value is its fsDataType as a byte, then: nothing for null, the value for bool,
        /// double, Int64 and string, the count and items for a list, and the count and the
        /// key/value pairs in ordinal key order for an object.
        /// </summary>
        private static void Write(BinaryWriter writer, fsData data) {
            writer.Write((byte)data.Type);
            switch (data.Type) {
                case fsDataType.Null:
                    break;
                case fsDataType.Boolean:
                    writer.Write(data.AsBool);
                    break;
                case fsDataType.Double:
                    writer.Write(data.AsDouble);
                    break;
                case fsDataType.Int64:
                    writer.Write(data.AsInt64);
                    break;
                case fsDataType.String:
                    writer.Write(data.AsString);
                    break;
                case fsDataType.Array:
                    writer.Write(data.AsList.Count);
                    foreach (fsData item in data.AsList) {
                        Write(writer, item);
                    }
                    break;
                case fsDataType.Object:
                    var keys = new List<string>(data.AsDictionary.Keys);
                    keys.Sort(StringComparer.Ordinal);
                    writer.Write(keys.Count);
                    foreach (string key in keys) {
                        writer.Write(key);
                        Write(writer, data.AsDictionary[key]);
                    }
                    break;
            }
        }
    }
}
