// Stand-in for the Unity engine: GameObject and the component model (AddComponent wakes at once, lookups, activation).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        Transform transformField;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (var type in components) AddComponent(type);
        }
        internal GameObject(string name, bool registered)
        {
            this.name = name;
            all.Add(this);
            transformField = (Transform)AttachComponent(typeof(Transform), false);
        }

        public Transform transform { get { return transformField; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// This stub accepts any string and CompareTag compares it as plain text, while Unity
        /// throws when a tag that is not defined in the Tag Manager is assigned.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// This stub accepts any int, but Unity reports an error for a layer outside 0 to 31.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf { get { return activeSelfField; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public bool CompareTag(string t) { return tag == t; }

        public void SetActive(bool value)
        {
            if (value == activeSelfField) return;
            var behaviours = Behaviours(true);
            var before = value ? null : behaviours.Where(b => b.isActiveAndEnabled).ToList();
            activeSelfField = value;
            if (value)
            {
                foreach (var b in behaviours) if (b.isActiveAndEnabled) { b.Wake(); b.Call("OnEnable"); }
            }
            else
            {
                foreach (var b in before) b.Call("OnDisable");
                foreach (var m in behaviours.OfType<MonoBehaviour>()) m.StopAllCoroutines();
            }
        }

        List<Behaviour> Behaviours(bool deep)
        {
            return (deep ? GetComponentsInChildren<Behaviour>(true) : GetComponents<Behaviour>()).ToList();
        }

        // Adds what the type requires first, as AddComponent does in the engine; a RectTransform takes the place of the Transform.
        internal Component AttachComponent(Type type, bool wake)
        {
            if (wake)
                foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                    foreach (var t in r.types) if (GetComponent(t) == null) AttachComponent(t, wake);
            if (transformField != null && typeof(Transform).IsAssignableFrom(type))
            {
                if (type.IsInstanceOfType(transformField)) return transformField;
                var t = (Transform)Activator.CreateInstance(type, true);
                t.gameObjectField = this;
                components[components.IndexOf(transformField)] = t;
                transformField.ReplaceWith(t);
                transformField = t;
                return t;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectField = this;
            EmptySerializedCollections(c);
            components.Add(c);
            if (wake && c is Behaviour && activeInHierarchy) ((Behaviour)c).Wake();
            if (wake && c is Behaviour && ((Behaviour)c).isActiveAndEnabled) c.Call("OnEnable");
            return c;
        }

        // The engine gives a new component's serialized arrays and lists no null, but an empty one.
        static void EmptySerializedCollections(Component c)
        {
            for (var t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                    if (Serialized(f) && f.GetValue(c) == null && (f.FieldType.IsArray || f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)))
                        f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
        }

        internal void AwakeAll()
        {
            foreach (var b in Behaviours(true).Where(b => b.gameObject.activeInHierarchy)) b.Wake();
            foreach (var b in Behaviours(true).Where(b => b.isActiveAndEnabled)) b.Call("OnEnable");
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type) { return AttachComponent(type, true); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type); }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }
        static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            found.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform) Collect(child.gameObject, includeInactive, found);
        }
        /// <summary>
        /// This stub also searches inactive objects, while Unity's overload without includeInactive
        /// skips components on inactive objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        // A name with '/' is a path down the hierarchy, as in the engine; a leading '/' starts at a root object.
        public static GameObject Find(string name)
        {
            var path = name.Split('/');
            return all.FirstOrDefault(g => !g.destroyed && g.activeInHierarchy && IsAt(g.transform, path));
        }
        static bool IsAt(Transform t, string[] path)
        {
            for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
            {
                if (path[i] == "") return i == 0 && t == null;
                if (t == null || t.name != path[i]) return false;
            }
            return true;
        }
        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        /// <summary>
        /// In this stub a tag that is not defined just finds nothing, but Unity throws for it.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return all.Where(g => !g.destroyed && g.activeInHierarchy && g.tag == tag).ToArray();
        }

        internal override void DestroyNow()
        {
            foreach (Transform child in transform.Cast<Transform>().ToArray()) child.gameObject.DestroyNow();
            foreach (var c in components.ToArray()) c.DestroyNow();
            transform.SetParent(null, false);
            all.Remove(this);
            base.DestroyNow();
        }
    }

    public class Component : Object
    {
        internal GameObject gameObjectField;

        public GameObject gameObject { get { return gameObjectField; } }
        public Transform transform { get { return gameObjectField.transform; } }
        public override string name { get { return gameObjectField.name; } set { gameObjectField.name = value; } }
        public string tag { get { return gameObjectField.tag; } set { gameObjectField.tag = value; } }
        public bool CompareTag(string t) { return gameObjectField.CompareTag(t); }

        public T GetComponent<T>() { return gameObjectField.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObjectField.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObjectField.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObjectField.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return gameObjectField.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return gameObjectField.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObjectField.GetComponentsInChildren<T>(includeInactive); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { gameObjectField.GetComponentsInChildren(includeInactive, results); }
        public T GetComponentInParent<T>() { return gameObjectField.GetComponentInParent<T>(); }

        internal void Call(string message) { Loop.Call(this, message); }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            var b = this as Behaviour;
            if (b != null && b.isActiveAndEnabled) Call("OnDisable");
            if (b != null && b.awoken) Call("OnDestroy");
            gameObjectField.components.Remove(this);
            base.DestroyNow();
        }
    }

    public class Behaviour : Component
    {
        bool enabledField = true;
        internal bool awoken, started;

        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (value == enabledField) return;
                enabledField = value;
                if (!gameObject.activeInHierarchy) return;
                if (value) { Wake(); Call("OnEnable"); } else Call("OnDisable");
            }
        }
        public bool isActiveAndEnabled { get { return !destroyed && enabledField && gameObject.activeInHierarchy; } }

        internal void Wake()
        {
            if (awoken) return;
            awoken = true;
            Loop.Register(this);
            Call("Awake");
        }
    }
}
