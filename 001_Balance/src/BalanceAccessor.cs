/*
 * SetBalanceInstance walks the instance's data once and fills three indexes: by Id, by AccessType
 * then AccessName, and by AccessType as a list in data order. Each public lookup calls
 * EnsureLoaded first, directly or through Current, so the indexes exist before they are read.
 * Objects are filed under AccessType rather than their runtime type, which is why typed lookups
 * must name that type and GetBalanceObjects<TDerived, T> filters by runtime type.
 */
using System;
using System.Collections.Generic;
using Balance;

/// <summary>
/// Answers balance lookups from the current BalanceInstance. Until one is set, the first lookup
/// loads the built-in balance, so tools that never set one still work.
/// </summary>
public class BalanceAccessor : SingletonComponent<BalanceAccessor>, IBalanceAccessor {
    private BalanceInstance balanceInstance;
    private Dictionary<int, BalanceObject> objectsById;
    /// <summary>
    /// Objects with a null AccessName are still in objectsByType but can't be found by name.
    /// </summary>
    private Dictionary<Type, Dictionary<string, BalanceObject>> objectsByTypeAndName;
    private Dictionary<Type, List<BalanceObject>> objectsByType;

    protected override void AwakeSingleton() {
    }

    /// <summary>
    /// Objects are indexed by uniqueId and by AccessType and AccessName; on a duplicate key the
    /// first object wins.
    /// </summary>
    public void SetBalanceInstance(BalanceInstance instance) {
        var byId = new Dictionary<int, BalanceObject>();
        var byTypeAndName = new Dictionary<Type, Dictionary<string, BalanceObject>>();
        var byType = new Dictionary<Type, List<BalanceObject>>();
        foreach (var obj in instance.data) {
            // Null entries go into no index.
            if (obj == null) {
                continue;
            }
            if (!byId.ContainsKey(obj.Id)) {
                byId.Add(obj.Id, obj);
            } else {
                Log.w("Duplicate balance object id {0}: {1} and {2}", obj.Id, byId[obj.Id].name, obj.name);
            }

            Dictionary<string, BalanceObject> byName;
            List<BalanceObject> list;
            // Both per-type collections are added together, so when the name map exists byType
            // already holds the list.
            if (!byTypeAndName.TryGetValue(obj.AccessType, out byName)) {
                byName = new Dictionary<string, BalanceObject>();
                byTypeAndName.Add(obj.AccessType, byName);
                list = new List<BalanceObject>();
                byType.Add(obj.AccessType, list);
            } else {
                list = byType[obj.AccessType];
            }
            list.Add(obj);
            // A later object with an AccessName already taken under its type stays in the list but
            // is unreachable by name.
            if (obj.AccessName != null && !byName.ContainsKey(obj.AccessName)) {
                byName.Add(obj.AccessName, obj);
            }
        }

        // Stored only after the loop, so a throw while indexing leaves the previous balance and
        // its indexes in use.
        objectsById = byId;
        objectsByTypeAndName = byTypeAndName;
        objectsByType = byType;
        balanceInstance = instance;
        Log.i("Balance set: {0}", instance.Description);
    }

    private BalanceInstance Current {
        get {
            EnsureLoaded();
            return balanceInstance;
        }
    }

    private void EnsureLoaded() {
        if (balanceInstance == null) {
            // Loads synchronously on whichever lookup comes first; later lookups reuse the result.
            SetBalanceInstance(BalanceLoader.LoadBuiltInBalanceImmediate());
        }
    }

    public string BalanceVersion { get { return Current.Version; } }

    public string BalanceSourceWithVersion { get { return Current.SourceWithVersion; } }

    public string BalanceDescription { get { return Current.Description; } }

    /// <summary>
    /// An unknown id gives null.
    /// </summary>
    public BalanceObject GetBalanceObject(int id) {
        BalanceObject obj;
        EnsureLoaded();
        return objectsById.TryGetValue(id, out obj) ? obj : null;
    }

    /// <summary>
    /// An unknown name, or a null one, gives null.
    /// </summary>
    public T GetBalanceObject<T>(string balanceObjectName) where T : BalanceObject {
        BalanceObject obj;
        GetBalanceObject(typeof(T), balanceObjectName, out obj);
        return obj as T;
    }

    public IList<T> GetBalanceObjects<T>() where T : BalanceObject {
        // With T as both arguments, the runtime-type test keeps every object filed under T,
        // subclasses included.
        return GetBalanceObjects<T, T>();
    }

    /// <summary>
    /// Objects filed under T whose runtime type is TDerived, in balance order.
    /// </summary>
    public IList<TDerived> GetBalanceObjects<TDerived, T>() where TDerived : T where T : BalanceObject {
        var result = new List<TDerived>();
        List<BalanceObject> list;
        EnsureLoaded();
        // An unknown type gives an empty list; each call returns a new list.
        if (objectsByType.TryGetValue(typeof(T), out list)) {
            foreach (var obj in list) {
                if (obj is TDerived) {
                    result.Add((TDerived)obj);
                }
            }
        }
        return result;
    }

    public bool GetBalanceObject(Type type, string balanceObjectName, out BalanceObject balanceObject) {
        Dictionary<string, BalanceObject> byName;
        balanceObject = null;
        EnsureLoaded();
        // The type must equal the AccessType the objects were filed under; a base or derived type
        // finds nothing and returns false.
        if (balanceObjectName == null || !objectsByTypeAndName.TryGetValue(type, out byName)) {
            return false;
        }
        return byName.TryGetValue(balanceObjectName, out balanceObject);
    }

    private class Log : LogModule<LogModuleConfigs.Application> {
    }
}
