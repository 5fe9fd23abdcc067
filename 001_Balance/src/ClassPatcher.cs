/*
 * Applies a list of text-encoded changes to the fields of an object graph by reflection. Each
 * change holds a dot-separated path, where a segment may carry an index such as items[2], and a
 * string value. ApplyPatch splits the path, and FindParentObject walks to the owner of the last
 * field, creating missing objects and recording write-backs for structs. The value is then parsed
 * and stored as a whole collection, a single element or a plain field, and the write-backs run
 * last.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class ClassPatcher {

  /// <summary>
  /// Changes are applied in list order, so a later change to the same path wins.
  /// </summary>
  public static void ApplyPatch<T>(T obj, List<PropertyChange> changes) {
    foreach (var pc in changes) {
      string[] propertiesPath = pc.p.Split('.');
      if (propertiesPath.Length == 0) {
        Debug.LogError("empty change " + pc.p);
        continue;
      }
      // A trailing dot leaves an empty last segment: "stats.hp." splits to stats, hp and an empty
      // string, and dropping that makes it act like "stats.hp".
      if (string.IsNullOrEmpty(propertiesPath[propertiesPath.Length - 1])) {
        string[] path = new string[propertiesPath.Length - 1];
        for (var i = 0; i < path.Length; i++) {
          path[i] = propertiesPath[i];
        }
        propertiesPath = path;
      }
      var storeBack = new List<Action>();
      var parentObj = FindParentObject(obj, propertiesPath, storeBack);

      string fieldName = propertiesPath[propertiesPath.Length - 1];

      int fieldIndex = -1;
      // A final segment "items[2]" becomes field name items with index 2; without a bracket the
      // index stays -1.
      fieldName = ExtractIndex(fieldName, out fieldIndex);

      if (parentObj == null) {
        Debug.LogError("can't find parent! " + pc.p + " " + fieldName);
        continue;
      }
      FieldInfo fieldInfo = parentObj.GetType().GetField(fieldName);
      if (fieldInfo == null) {
        Debug.LogError("Failed to find field: " + fieldName + " of " + parentObj);
        continue;
      }
      // Non-null only for fields implementing ICollection<T>, such as arrays and List<T>, which
      // take the collection paths below.
      Type genericClassListElementType = GetGenericListType(fieldInfo.FieldType);
      if (genericClassListElementType != null) {
        // With no index, pc.v is parsed as a JSON array and replaces the whole collection. An
        // array type has no parameterless constructor, so the items go into a List of the element
        // type first and are then copied into a new array.
        if (fieldIndex == -1) {
          Type listType = fieldInfo.FieldType.IsArray ? typeof(List<>).MakeGenericType(genericClassListElementType) : fieldInfo.FieldType;
          var newList = Activator.CreateInstance(listType);
          newList = MiniJSON.ParseArray(newList as IList, genericClassListElementType, pc.v);
          if (fieldInfo.FieldType.IsArray && newList is IList) {
            var parsed = (IList)newList;
            var arr = Array.CreateInstance(genericClassListElementType, parsed.Count);
            parsed.CopyTo(arr, 0);
            newList = arr;
          }
          fieldInfo.SetValue(parentObj, newList);
        } else {
          var list = fieldInfo.GetValue(parentObj) as IList;
          if (list == null) {
            Debug.LogError("Only IList colletion supports! " + parentObj);
            return;
          }
          var listE = GetListElementByType(genericClassListElementType, pc.v);
          // An index at or past the end appends rather than pads: "items[7]" on a three-element
          // list adds one element at position 3. Arrays are fixed-size, so a copy one longer is
          // built and stored in the field.
          if (list.Count <= fieldIndex) {
            if (list is Array) {
              var grown = Array.CreateInstance(genericClassListElementType, list.Count + 1);
              list.CopyTo(grown, 0);
              grown.SetValue(listE, list.Count);
              fieldInfo.SetValue(parentObj, grown);
            } else {
              list.Add(listE);
            }
          } else {
            list[fieldIndex] = listE;
          }

        }
      } else {
        AssignValueToField(parentObj, fieldInfo, pc.v);
      }
      // Innermost first, so each changed struct lands in its owner before that owner is stored.
      for (var i = storeBack.Count - 1; i >= 0; i--) {
        storeBack[i]();
      }
    }
  }

  /// <summary>
  /// A null string gives the type's empty value (a new instance, zero, false or an empty string),
  /// which FindParentObject uses as a placeholder element. Booleans are read as integers, so "1" is
  /// true and "0" false.
  /// </summary>
  static object GetListElementByType(Type type, string val) {
    if (type.IsClass && !type.IsAssignableFrom(typeof(string))) {
      object newObj = Activator.CreateInstance(type);
      object newObj2 =  MiniJSON.JsonDecode(newObj, val);
      if (val == null) {
        return newObj;
      } 
      return newObj2;
    } else if (type.IsEnum) {
      return val == null ? 0 : int.Parse(val);
    } else if (type.IsAssignableFrom(typeof(double))) {
      return val == null ? 0.0d : double.Parse(val);
    } else if (type.IsAssignableFrom(typeof(float))) {
      return val == null ? 0.0f : float.Parse(val);
    } else if (type.IsAssignableFrom(typeof(int))) {
      return val == null ? (int)0 : int.Parse(val);
    } else if (type.IsAssignableFrom(typeof(long))) {
      return val == null ? (long)0 : long.Parse(val);
    } else if (type.IsAssignableFrom(typeof(bool))) {
      return val == null ? false : int.Parse(val) != 0;
    }
    return val == null ? string.Empty : val;
  }

  /// <summary>
  /// Same conversions as GetListElementByType but without the null defaults.
  /// </summary>
  static void AssignValueToField(object obj, FieldInfo field, string val) {
    if (field.FieldType.IsClass && !field.FieldType.IsAssignableFrom(typeof(string))) {
      object newObj = Activator.CreateInstance(field.FieldType);
      object newObj2 =  MiniJSON.JsonDecode(newObj, val);
      field.SetValue(obj, newObj2);
    } else if (field.FieldType.IsEnum) {
      field.SetValue(obj, int.Parse(val));
    } else if (field.FieldType.IsAssignableFrom(typeof(double))) {
      field.SetValue(obj, double.Parse(val));
    } else if (field.FieldType.IsAssignableFrom(typeof(float))) {
      field.SetValue(obj, float.Parse(val));
    } else if (field.FieldType.IsAssignableFrom(typeof(int))) {
      field.SetValue(obj, int.Parse(val));
    } else if (field.FieldType.IsAssignableFrom(typeof(long))) {
      field.SetValue(obj, long.Parse(val));
    } else if (field.FieldType.IsAssignableFrom(typeof(bool))) {
      field.SetValue(obj, int.Parse(val) != 0);
    } else {
      field.SetValue(obj, val);
    }
  }

  /// <summary>
  /// Everything after the first "[" with "]" removed must parse as an integer, so "a[1]" gives a
  /// and 1.
  /// </summary>
  static string ExtractIndex(string name, out int index) {
    index = name.IndexOf("[");
    if (index != -1) {
      string newName = name.Substring(0, index);
      string stringIndex = name.Substring(index + 1).Replace("]", string.Empty);
      index = int.Parse(stringIndex);
      name = newName;

    }
    return name;
  }

  /// <summary>
  /// Walks every segment except the last and returns the object that owns the final field. A struct
  /// on the way comes out as a boxed copy, so storeBack gets the step that puts it back into its field or list.
  /// </summary>
  static object FindParentObject(object obj, string[] path, List<Action> storeBack) {
    object parent = obj;
    for (int i = 0; i < path.Length - 1; i++) {
      int index = -1;
      var fieldName = ExtractIndex(path[i], out index);
      FieldInfo fieldInfo = parent.GetType().GetField(fieldName);
      if (fieldInfo == null) {
        Debug.LogError("Failed to find field: " + fieldName + " of " + obj + " in field " + parent);
        return null;
      }
      object val = fieldInfo.GetValue(parent);
      // A null field on the way is filled and stored first, so a path into an unset object creates
      // it: strings get an empty string, other types a default instance.
      if (val == null) {
        if (fieldInfo.FieldType == typeof(string)) {
          val = string.Empty;
        } else {
          val = Activator.CreateInstance(fieldInfo.FieldType);
        }
        fieldInfo.SetValue(parent, val);
      }
      // Reflection returns a boxed struct that later steps change, and this write-back copies that
      // box into the field of owner.
      if (val.GetType().IsValueType) {
        var owner = parent;
        storeBack.Add(() => fieldInfo.SetValue(owner, val));
      }
      parent = val;

      // The loop counts index down once per element and keeps the one reached at zero. For a
      // three-element list, [3] ends at zero with nothing found and gets a default element
      // appended, while [5] ends at 2 and fails.
      if (index != -1) {
        IEnumerable enumerable = parent as IEnumerable;
        int at = index;
        object any = null;
        foreach (var uncasted in enumerable) {
          if (index == 0) {
            any = uncasted;
          }
          index--;
        }
        if (any == null) {
          if (index != 0) {
            Debug.LogError("Can't add more than one element!!! " + index + " " + parent);
            return null;
          }
          Type genericClassListElementType = GetGenericListType(fieldInfo.FieldType);
          if (genericClassListElementType != null) {
            var list = parent as IList;
            if (list == null) {
              Debug.LogError("Only IList colletion supports! " + parent);
              return null;
            }
            object y = GetListElementByType(genericClassListElementType, null);
            list.Add(y);
            any = y;
          }
        }
        parent = any;
        var elements = enumerable as IList;
        // A struct element is also a copy, so its write-back stores it at position at of the list.
        if (elements != null && any != null && any.GetType().IsValueType) {
          storeBack.Add(() => elements[at] = any);
        }
      }
    }
    return parent;
  }

  /// <summary>
  /// Returns T from the first ICollection&lt;T&gt; the type implements, or null; string implements
  /// none, so it is treated as a plain field.
  /// </summary>
  static Type GetGenericListType(Type type) {
    Type[] intTypes = type.GetInterfaces();
    foreach (var i in intTypes) {
      if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(ICollection<>)) {
        return i.GetGenericArguments()[0];
      }
    }
    return null;
  }
}
