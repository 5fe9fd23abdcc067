/*
 * Asset that assigns and keeps stable integer ids for balance objects. AddBalanceObjects registers
 * new objects and rebuilds the list of entries whose object is gone. GetObjectsByIds builds an id
 * lookup, where a duplicate id is either logged or thrown depending on the flag.
 */
using System;
using System.Collections.Generic;
using Balance;
using System.Linq;
using UnityEngine;

public class BalanceObjectsIds : SingletonScriptableObject<BalanceObjectsIds> {
    [SerializeField] private List<BalanceObjectData> objects = new List<BalanceObjectData>();
    [SerializeField] private List<BalanceObjectData> invalidObjects = new List<BalanceObjectData>();

    public Dictionary<int, BalanceObject> GetObjectsByIds(bool throwExseptions = false) {
        var dict = new Dictionary<int, BalanceObject>();
        foreach (var balanceObjectData in objects) {
            if (dict.ContainsKey(balanceObjectData.id)) {
                if (throwExseptions) {
                    throw new Exception();
                }
                Log.e("[BalanceObjectsIds] duplicate key for id {0}, object {1} and {2}", 
                    balanceObjectData.id, balanceObjectData.obj, dict[balanceObjectData.id]);
            } else {
                dict.Add(balanceObjectData.id, balanceObjectData.obj);
            }
        }

        return dict;
    }

    public int GetNextId() {
        // Ids are never reused. With ids 3 and 7 present the next id is 8, and an empty list
        // starts at 1.
        return objects.Count == 0 ? 1 : objects.FindMax(x => x.id).id + 1;
    }

    public void AddBalanceObjects(List<BalanceObject> list) {
        foreach (var o in list) {
            // Objects already present, matched by reference, keep their id.
            if (objects.Find(x => x.obj == o) == null) {
                objects.Add(new BalanceObjectData {
                    id = GetNextId(),
                    name = o.name,
                    type = o.GetType().FullName,
                    obj = o
                });
            }
        }
        
        // Called here only for its duplicate-id log; the dictionary it returns is discarded.
        GetObjectsByIds();        

        // Rebuilt on every call from entries whose obj reference is null, keeping their id, name
        // and type.
        invalidObjects.Clear();        
        foreach (var x in objects) {
            if (x.obj == null) {
                invalidObjects.Add(new BalanceObjectData {
                    id = x.id,
                    name = x.name,
                    type = x.type,
                    obj = null
                });
            }
        }        
    }
    
    [Serializable]
    public class BalanceObjectData {
        public int id;
        public string name;
        public string type;
        public BalanceObject obj;
    }
}
