// Replacement for the FullSerializer library: JSON text to fsData and back (fsJsonParser, fsJsonPrinter, fsJsonSerializer).
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace FullSerializer {
    /// <summary>
    /// Reads JSON through .NET's reader. A number written without '.' or exponent that fits a long
    /// becomes Int64, any other number Double.
    /// </summary>
    public static class fsJsonParser {
        private static readonly JsonDocumentOptions Options = new JsonDocumentOptions {
            AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip, MaxDepth = 1024
        };

        public static fsResult Parse(string input, out fsData data) {
            try {
                using (JsonDocument document = JsonDocument.Parse(input ?? string.Empty, Options)) {
                    data = ToData(document.RootElement);
                }
                return fsResult.Success;
            } catch (JsonException exception) {
                data = null;
                return fsResult.Fail("Invalid JSON: " + exception.Message);
            }
        }

        private static fsData ToData(JsonElement element) {
            switch (element.ValueKind) {
                case JsonValueKind.Object:
                    fsData dict = fsData.CreateDictionary();
                    foreach (JsonProperty property in element.EnumerateObject()) {
                        dict.AsDictionary[property.Name] = ToData(property.Value);
                    }
                    return dict;
                case JsonValueKind.Array:
                    fsData list = fsData.CreateList();
                    foreach (JsonElement item in element.EnumerateArray()) {
                        list.AsList.Add(ToData(item));
                    }
                    return list;
                case JsonValueKind.String: return new fsData(element.GetString());
                case JsonValueKind.Number: return element.TryGetInt64(out long i) ? new fsData(i) : new fsData(element.GetDouble());
                case JsonValueKind.True: return new fsData(true);
                case JsonValueKind.False: return new fsData(false);
                default: return new fsData();
            }
        }
    }

    /// <summary>
    /// FullSerializer's printer also offers PrettyJson, but this stub offers only CompressedJson,
    /// so Build always runs with a null indent and never prints line breaks.
    /// </summary>
    public static class fsJsonPrinter {
        public static string CompressedJson(fsData data) {
            StringBuilder builder = new StringBuilder();
            Build(builder, data, null, 0);
            return builder.ToString();
        }

        /// <summary>A null indent prints everything on one line.</summary>
        private static void Build(StringBuilder builder, fsData data, string indent, int depth) {
            switch (data.Type) {
                case fsDataType.Null: builder.Append("null"); break;
                case fsDataType.Boolean: builder.Append(data.AsBool ? "true" : "false"); break;
                case fsDataType.Int64: builder.Append(data.AsInt64.ToString(CultureInfo.InvariantCulture)); break;
                case fsDataType.Double:
                    // Without '.' or exponent the number would be read back as Int64.
                    string number = data.AsDouble.ToString("R", CultureInfo.InvariantCulture);
                    builder.Append(number.IndexOfAny(new[] { '.', 'E', 'e', 'N', 'I' }) < 0 ? number + ".0" : number);
                    break;
                case fsDataType.String: Escape(builder, data.AsString); break;
                case fsDataType.Object:
                    builder.Append('{');
                    int i = 0;
                    foreach (var entry in data.AsDictionary) {
                        NewLine(builder, i++ > 0, indent, depth + 1);
                        Escape(builder, entry.Key);
                        builder.Append(indent == null ? ":" : ": ");
                        Build(builder, entry.Value, indent, depth + 1);
                    }
                    if (i > 0) {
                        NewLine(builder, false, indent, depth);
                    }
                    builder.Append('}');
                    break;
                case fsDataType.Array:
                    builder.Append('[');
                    for (int j = 0; j < data.AsList.Count; j++) {
                        NewLine(builder, j > 0, indent, depth + 1);
                        Build(builder, data.AsList[j], indent, depth + 1);
                    }
                    if (data.AsList.Count > 0) {
                        NewLine(builder, false, indent, depth);
                    }
                    builder.Append(']');
                    break;
            }
        }

        private static void NewLine(StringBuilder builder, bool comma, string indent, int depth) {
            if (comma) {
                builder.Append(',');
            }
            if (indent != null) {
                builder.Append('\n');
                for (int i = 0; i < depth; i++) {
                    builder.Append(indent);
                }
            }
        }

        private static void Escape(StringBuilder builder, string text) {
            builder.Append('"');
            foreach (char c in text) {
                switch (c) {
                    case '"': builder.Append("\\\""); break;
                    case '\\': builder.Append("\\\\"); break;
                    case '\n': builder.Append("\\n"); break;
                    case '\r': builder.Append("\\r"); break;
                    case '\t': builder.Append("\\t"); break;
                    default:
                        if (c < ' ') {
                            builder.Append("\\u").Append(((int)c).ToString("x4"));
                        } else {
                            builder.Append(c);
                        }
                        break;
                }
            }
            builder.Append('"');
        }
    }

    /// <summary>
    /// One-call JSON text (de)serialization with a fresh fsSerializer, for small saved values and
    /// purchase payloads.
    /// </summary>
    public static class fsJsonSerializer {
        public static fsResult TrySerialize<T>(T instance, out string json) {
            fsData data;
            fsResult result = new fsSerializer().TrySerialize(instance, out data);
            json = result.Succeeded ? fsJsonPrinter.CompressedJson(data) : null;
            return result;
        }

        /// <summary>On a failed parse the instance is left at its default.</summary>
        public static fsResult TryDeserialize<T>(string json, out T instance) {
            instance = default(T);
            fsData data;
            fsResult result = fsJsonParser.Parse(json, out data);
            if (result.Failed) {
                return result;
            }
            return result + new fsSerializer().TryDeserialize(data, ref instance);
        }
    }
}
