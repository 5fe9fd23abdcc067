// Stand-in for the Unity engine: Object, the base of every engine object (names, destruction, lookup, cloning).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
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
        public int GetInstanceID() { return id; }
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
                {
                    var t = (Transform)pair.Value; var o = (Transform)pair.Key;
                    t.localPosition = o.localPosition; t.localRotation = o.localRotation; t.localScale = o.localScale;
                }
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
            map[original.transform] = go.transform;
            foreach (var c in original.components)
                if (!(c is Transform)) map[c] = go.AttachComponent(c.GetType(), false);
            foreach (Transform child in original.transform)
                CloneShell(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(from);
                    Object mapped;
                    if (v is Object && map.TryGetValue((Object)v, out mapped)) v = mapped;
                    f.SetValue(to, v);
                }
        }
    }
}
