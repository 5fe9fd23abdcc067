// Stand-in for the Unity engine: assets and Resources.Load, from the files under Application.dataPath + "/Resources/".
//   TextAsset:       Resources.Load<TextAsset>("Balance/balance") reads Resources/Balance/balance.<any extension>
//                    (.json, .txt, .bytes, .xml, ...): text and bytes are the file's, name is "balance".
//   ScriptableObject: Resources.Load<T>("Some/Name") reads Resources/Some/Name.asset.json, a JSON object holding
//                    the asset's serialized fields as the engine serializes them (public or [SerializeField], not
//                    [NonSerialized], in the class and its bases): numbers, bools, strings, enums (name or number),
//                    arrays and List<>s, nested objects for classes and structs (Vector3 is {"x":1,"y":2,"z":0});
//                    a field holding an engine object (another asset) is given as the Resources path of that asset.
//                    Fields the file leaves out keep their initial values; then Awake and OnEnable run.
//   Anything else (prefabs, sprites, sounds) has no file here and loads as null. An asset loads once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)Awaken((ScriptableObject)Activator.CreateInstance(typeof(T), true)); }

        internal static ScriptableObject Awaken(ScriptableObject o)
        {
            Loop.Call(o, "Awake");
            Loop.Call(o, "OnEnable");
            return o;
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] content;
        public TextAsset() : this(new byte[0]) { }
        internal TextAsset(byte[] content) { this.content = content; }
        public byte[] bytes { get { return content; } }
        public string text { get { return new StreamReader(new MemoryStream(content), Encoding.UTF8).ReadToEnd(); } }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, BGRA32 = 14 }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }

    public class Texture2D : Texture
    {
        byte[] data;

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
            this.format = format;
            mipmapCount = mipmap ? (int)Math.Log(Math.Max(1, Math.Max(width, height)), 2) + 1 : 1;
            data = new byte[width * height * 4];
        }
        public TextureFormat format { get; private set; }
        public int mipmapCount { get; private set; }
        public byte[] GetRawTextureData() { return data; }
        public void LoadRawTextureData(byte[] raw) { data = raw; }
        public void Apply() { }
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite(); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return new Sprite(); }
    }

    public class Material : Object
    {
        public void SetFloat(string name, float value) { }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        internal static Object Load(string path, Type type)
        {
            Object asset;
            var key = type.FullName + ":" + path;
            if (!loaded.TryGetValue(key, out asset) || !asset)
            {
                asset = Read(path, type);
                if (asset != null) { asset.name = Path.GetFileName(path); loaded[key] = asset; }
            }
            return asset;
        }

        static Object Read(string path, Type type)
        {
            var file = Path.Combine(Application.dataPath, "Resources", path);
            var dir = Path.GetDirectoryName(file);
            if (path.Length == 0 || !Directory.Exists(dir)) return null;
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                if (!File.Exists(file + ".asset.json")) return null;
                var asset = (ScriptableObject)Activator.CreateInstance(type, true);
                using (var json = JsonDocument.Parse(File.ReadAllText(file + ".asset.json")))
                    Fill(asset, json.RootElement);
                return ScriptableObject.Awaken(asset);
            }
            if (!type.IsAssignableFrom(typeof(TextAsset))) return null;
            var text = Directory.GetFiles(dir, Path.GetFileName(file) + ".*").Where(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(file)).FirstOrDefault();
            return text == null ? null : new TextAsset(File.ReadAllBytes(text));
        }

        static void Fill(object target, JsonElement json)
        {
            for (var t = target.GetType(); t != null && t != typeof(ScriptableObject); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    JsonElement value;
                    if (Object.Serialized(f) && json.TryGetProperty(f.Name, out value))
                        f.SetValue(target, Value(value, f.FieldType));
                }
        }

        static object Value(JsonElement json, Type type)
        {
            if (json.ValueKind == JsonValueKind.Null) return null;
            if (type == typeof(string)) return json.GetString();
            if (type.IsEnum) return json.ValueKind == JsonValueKind.String ? Enum.Parse(type, json.GetString()) : Enum.ToObject(type, json.GetInt64());
            if (type == typeof(bool)) return json.GetBoolean();
            if (type.IsPrimitive) return Convert.ChangeType(json.ValueKind == JsonValueKind.String ? json.GetString() : json.GetRawText(), type, CultureInfo.InvariantCulture);
            if (typeof(Object).IsAssignableFrom(type)) return Load(json.GetString(), type);
            if (type.IsArray)
            {
                var items = json.EnumerateArray().ToArray();
                var array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) array.SetValue(Value(items[i], type.GetElementType()), i);
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in json.EnumerateArray()) list.Add(Value(item, type.GetGenericArguments()[0]));
                return list;
            }
            // An object held by a field of a base or interface type names its own type, as the engine's references do.
            JsonElement named;
            if (json.TryGetProperty("$type", out named))
                type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(named.GetString())).First(t => t != null);
            var obj = Activator.CreateInstance(type, true);
            Fill(obj, json);
            return obj;
        }
    }
}
