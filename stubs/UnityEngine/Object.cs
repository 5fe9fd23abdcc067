// Stand-in for the Unity engine: Object, the base of every engine object (names, destruction, lookup, cloning).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Engine objects carry a per-process id and a destroyed flag that makes == and the bool
    /// conversion treat them as null. Lookup walks the active GameObjects. Instantiate clones a
    /// whole hierarchy by reflection over its fields, points inner references at the copies, then
    /// runs Awake.
    /// </summary>
    [Flags]
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

    public class Object
    {
        static int nextId;
        readonly int id = System.Threading.Interlocked.Increment(ref nextId);
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }
        public HideFlags hideFlags { get; set; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        public override int GetHashCode() { return id; }
        public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && destroyed); }

        static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static implicit operator bool(Object o) { return Alive(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(b, null)) return !Alive(a);
            if (ReferenceEquals(a, null)) return !Alive(b);
            return false;
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (Alive(obj)) Loop.ScheduleDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { if (Alive(obj)) obj.DestroyNow(); }
        public static void DestroyObject(Object obj) { Destroy(obj); }
        public static void DontDestroyOnLoad(Object target) { }
        internal virtual void DestroyNow() { destroyed = true; }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (var go in GameObject.all.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                found.AddRange(go.components.Where(c => type.IsInstanceOfType(c) && (!(c is Behaviour) || ((Behaviour)c).enabled)));
            }
            return found.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            var clone = Instantiate(original);
            GameObject go = clone is GameObject ? (GameObject)(Object)clone : ((Component)(Object)clone).gameObject;
            go.transform.SetParent(parent, worldPositionStays);
            return clone;
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var clone = Instantiate(original);
            GameObject go = clone is GameObject ? (GameObject)(Object)clone : ((Component)(Object)clone).gameObject;
            go.transform.position = position;
            go.transform.rotation = rotation;
            return clone;
        }
        public static Object Instantiate(Object original)
        {
            if (original is GameObject) return Clone((GameObject)original);
            if (original is Component)
            {
                var c = (Component)original;
                var go = Clone(c.gameObject);
                return go.components[c.gameObject.components.IndexOf(c)];
            }
            // A null original throws a NullReferenceException here, at original.GetType(), while
            // Unity's Instantiate throws an ArgumentException.
            var copy = (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, copy, new Dictionary<Object, Object>());
            copy.name = original.name + "(Clone)";
            return copy;
        }

        // Clones a hierarchy, pointing references inside it at the copies as the engine does; Awake runs once all are copied.
        static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var root = CloneShell(original, map);
            foreach (var pair in map.ToArray())
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyFields(pair.Key, pair.Value, map);
            foreach (var pair in map)
                if (pair.Value is Transform)
                    ((Transform)pair.Value).CopyFrom((Transform)pair.Key);
            root.name = original.name + "(Clone)";
            root.transform.SetParent(null, false);
            root.AwakeAll();
            return root;
        }

        static GameObject CloneShell(GameObject original, Dictionary<Object, Object> map)
        {
            var go = new GameObject(original.name, true);
            go.activeSelfField = original.activeSelf;
            go.tag = original.tag;
            go.layer = original.layer;
            map[original] = go;
            if (original.transform is RectTransform) go.AttachComponent(typeof(RectTransform), false);
            map[original.transform] = go.transform;
            foreach (var c in original.components)
                if (!(c is Transform)) map[c] = go.AttachComponent(c.GetType(), false);
            foreach (Transform child in original.transform)
                CloneShell(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        // Copies what the engine serializes: every field of its own components; of the scripts' types, the public and
        // [SerializeField] ones. Lists, arrays and [Serializable] classes are copied deep, references into the cloned
        // hierarchy point at the copies, and an event starts without the original's runtime listeners.
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (t.Assembly == typeof(Object).Assembly || Serialized(f))
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        // The fields the engine serializes: public or [SerializeField], and not [NonSerialized].
        internal static bool Serialized(FieldInfo f)
        {
            // A public readonly field counts as serialized here and is overwritten by reflection,
            // while Unity does not serialize readonly fields.
            return !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true));
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            Object mapped;
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (v is Object) return map.TryGetValue((Object)v, out mapped) ? mapped : v;
            if (v is Events.UnityEventBase) return Activator.CreateInstance(v.GetType());
            var type = v.GetType();
            if (v is Array)
            {
                var a = (Array)((Array)v).Clone();
                for (int i = 0; i < a.Length; i++) a.SetValue(CopyValue(a.GetValue(i), map), i);
                return a;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (System.Collections.IList)Activator.CreateInstance(type);
                foreach (var e in (System.Collections.IList)v) list.Add(CopyValue(e, map));
                return list;
            }
            // A serialized field holding a class without [Serializable], or a System type such as
            // a Dictionary, ends up shared with the original here. Unity does not serialize such a
            // field, so its clone keeps what its own constructor gave it.
            if (!type.IsDefined(typeof(SerializableAttribute), false) || type.Namespace != null && type.Namespace.StartsWith("System")) return v;
            var copy = Activator.CreateInstance(type, true);
            CopyFields(v, copy, map);
            return copy;
        }
    }
}
