// Replacement for the FullSerializer library: converter and processor bases, attributes and the built-in converters.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace FullSerializer {
    /// <summary>Names a type's converter or processor; subclasses inherit it.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
    public sealed class fsObjectAttribute : Attribute {
        /// <summary>
        /// Only Converter and Processor are here; FullSerializer's fsObject also carries
        /// VersionString, PreviousModels and MemberSerialization for versioned models and opt-in
        /// members.
        /// </summary>
        public Type Converter;
        public Type Processor;
    }

    /// <summary>Serializes a non-public field or a property, optionally under another JSON name.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class fsPropertyAttribute : Attribute {
        /// <summary>
        /// Only the JSON name is kept; FullSerializer's fsProperty also takes a Converter type to
        /// use for that one member.
        /// </summary>
        public string Name;
        public fsPropertyAttribute() { }
        public fsPropertyAttribute(string name) { Name = name; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class fsIgnoreAttribute : Attribute { }

    /// <summary>
    /// Hooks around (de)serialization of the types it processes: chosen by CanProcess among the
    /// serializer's processors, or named by [fsObject(Processor = ...)], which then replaces them.
    /// </summary>
    public class fsObjectProcessor {
        public virtual bool CanProcess(Type type) { throw new NotImplementedException(); }
        public virtual void OnBeforeSerialize(Type storageType, object instance) { }
        public virtual void OnAfterSerialize(Type storageType, object instance, ref fsData data) { }
        public virtual void OnBeforeDeserialize(Type storageType, ref fsData data) { }
        public virtual void OnBeforeDeserializeAfterInstanceCreation(Type storageType, object instance, ref fsData data) { }
        public virtual void OnAfterDeserialize(Type storageType, object instance) { }
    }

    public abstract class fsBaseConverter {
        /// <summary>The serializer this converter was added to; use it for members.</summary>
        public fsSerializer Serializer;

        /// <summary>
        /// Builds the instance by reflection. FullSerializer's base method instead throws
        /// InvalidOperationException for a type that requests cycle support, and otherwise returns
        /// storageType itself.
        /// </summary>
        public virtual object CreateInstance(fsData data, Type storageType) { return fsMetaMember.CreateInstance(storageType); }

        /// <summary>Whether shared instances of the type are written once and then as "$ref".</summary>
        public virtual bool RequestCycleSupport(Type storageType) {
            return storageType != typeof(string) && (storageType.IsClass || storageType.IsInterface);
        }

        /// <summary>Whether a value of another runtime type is written with "$type".</summary>
        public virtual bool RequestInheritanceSupport(Type storageType) { return true; }

        public abstract fsResult TrySerialize(object instance, out fsData serialized, Type storageType);
        public abstract fsResult TryDeserialize(fsData data, ref object instance, Type storageType);

        protected fsResult CheckType(fsData data, fsDataType type) {
            return data.Type == type ? fsResult.Success : fsResult.Fail(GetType().Name + " expected " + type + " but got " + data.Type + " in " + data);
        }

        protected fsResult SerializeMember<T>(Dictionary<string, fsData> data, string name, T value) {
            fsData memberData;
            fsResult result = Serializer.TrySerialize(typeof(T), value, out memberData);
            if (result.Succeeded) {
                data[name] = memberData;
            }
            return result;
        }

        protected fsResult DeserializeMember<T>(Dictionary<string, fsData> data, string name, out T value) {
            fsData memberData;
            if (!data.TryGetValue(name, out memberData)) {
                value = default(T);
                return fsResult.Fail("Unable to find member \"" + name + "\"");
            }
            object storage = null;
            fsResult result = Serializer.TryDeserialize(memberData, typeof(T), ref storage);
            // A null or mistyped result leaves value at default(T) here. FullSerializer casts with
            // (T)storage, which throws for null into a value type or for an object of another
            // type.
            value = storage is T typed ? typed : default(T);
            return result;
        }
    }

    /// <summary>A converter chosen by CanProcess; the last added is asked first.</summary>
    public abstract class fsConverter : fsBaseConverter {
        public abstract bool CanProcess(Type type);
    }

    /// <summary>A converter for exactly one type, ModelType.</summary>
    public abstract class fsDirectConverter : fsBaseConverter {
        public abstract Type ModelType { get; }
    }

    public abstract class fsDirectConverter<TModel> : fsDirectConverter {
        public override Type ModelType { get { return typeof(TModel); } }

        public sealed override fsResult TrySerialize(object instance, out fsData serialized, Type storageType) {
            Dictionary<string, fsData> dict = new Dictionary<string, fsData>(StringComparer.Ordinal);
            fsResult result = DoSerialize((TModel)instance, dict);
            serialized = new fsData(dict);
            return result;
        }

        public sealed override fsResult TryDeserialize(fsData data, ref object instance, Type storageType) {
            fsResult result = CheckType(data, fsDataType.Object);
            if (result.Failed) {
                return result;
            }
            TModel model = (TModel)instance;
            result += DoDeserialize(data.AsDictionary, ref model);
            instance = model;
            return result;
        }

        protected abstract fsResult DoSerialize(TModel model, Dictionary<string, fsData> serialized);
        protected abstract fsResult DoDeserialize(Dictionary<string, fsData> data, ref TModel model);
    }

    /// <summary>
    /// For a class hierarchy (set on its base through [fsObject(Converter = ...)]): members by
    /// reflection, and the runtime type always written as a string under "$type", whatever the
    /// declared type, so any field can be read back as the right subclass.
    /// </summary>
    public class fsPolymorphicConverterTypeString : fsConverter {
        public override bool CanProcess(Type type) { return true; }

        public override bool RequestInheritanceSupport(Type storageType) { return false; }

        public override fsResult TrySerialize(object instance, out fsData serialized, Type storageType) {
            fsResult result = Serializer.Reflected.TrySerialize(instance, out serialized, storageType);
            serialized.AsDictionary[fsSerializer.KeyType] = new fsData(instance.GetType().FullName);
            return result;
        }

        public override fsResult TryDeserialize(fsData data, ref object instance, Type storageType) {
            return Serializer.Reflected.TryDeserialize(data, ref instance, storageType);
        }
    }

    /// <summary>A serialized field or property.</summary>
    internal sealed class fsMetaMember {
        private static readonly ConcurrentDictionary<Type, fsMetaMember[]> Cache = new ConcurrentDictionary<Type, fsMetaMember[]>();

        public string JsonName;
        public Type StorageType;
        private FieldInfo field;
        private PropertyInfo property;

        public object Read(object instance) { return field != null ? field.GetValue(instance) : property.GetValue(instance); }

        public void Write(object instance, object value) {
            if (field != null) {
                field.SetValue(instance, value);
            } else {
                property.SetValue(instance, value);
            }
        }

        /// <summary>
        /// Public fields, auto-properties with a public getter, fields and properties marked
        /// [SerializeField] or [fsProperty], minus [NonSerialized] and [fsIgnore]; the type's own
        /// members before its base's.
        /// </summary>
        public static fsMetaMember[] Get(Type type) { return Cache.GetOrAdd(type, Collect); }

        private static fsMetaMember[] Collect(Type type) {
            const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            List<fsMetaMember> members = new List<fsMetaMember>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType) {
                foreach (PropertyInfo p in t.GetProperties(flags)) {
                    if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && (IsMarked(p) || IsPublicAuto(p)) && !IsIgnored(p)) {
                        members.Add(new fsMetaMember { JsonName = JsonNameOf(p), StorageType = p.PropertyType, property = p });
                    }
                }
                foreach (FieldInfo f in t.GetFields(flags)) {
                    if ((f.IsPublic || IsMarked(f)) && !IsIgnored(f) && !typeof(Delegate).IsAssignableFrom(f.FieldType) && !f.IsDefined(typeof(CompilerGeneratedAttribute), false)) {
                        members.Add(new fsMetaMember { JsonName = JsonNameOf(f), StorageType = f.FieldType, field = f });
                    }
                }
            }
            return members.ToArray();
        }

        private static bool IsMarked(MemberInfo member) { return member.IsDefined(typeof(UnityEngine.SerializeField), true) || member.IsDefined(typeof(fsPropertyAttribute), true); }
        private static bool IsPublicAuto(PropertyInfo p) { return p.GetMethod.IsPublic && p.GetMethod.IsDefined(typeof(CompilerGeneratedAttribute), false); }
        private static bool IsIgnored(MemberInfo member) { return member.IsDefined(typeof(NonSerializedAttribute), true) || member.IsDefined(typeof(fsIgnoreAttribute), true); }
        private static string JsonNameOf(MemberInfo member) { return member.GetCustomAttribute<fsPropertyAttribute>(true)?.Name ?? member.Name; }

        /// <summary>A type without a parameterless constructor is created uninitialized.</summary>
        public static object CreateInstance(Type type) {
            if (type == typeof(string)) {
                return string.Empty;
            }
            if (type.IsAbstract || type.IsInterface) {
                throw new InvalidOperationException("Cannot create an instance of an interface or abstract type for " + type);
            }
            if (type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null) {
                return Activator.CreateInstance(type, true);
            }
            return RuntimeHelpers.GetUninitializedObject(type);
        }

        /// <summary>The arguments of the generic interface (e.g. IDictionary&lt;,&gt;) the type implements.</summary>
        public static Type[] GenericArguments(Type type, Type definition) {
            Type match = type.GetInterfaces().Append(type).FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == definition);
            return match != null ? match.GetGenericArguments() : new[] { typeof(object), typeof(object) };
        }
    }

    /// <summary>Classes and structs, member by member.</summary>
    internal sealed class fsReflectedConverter : fsConverter {
        public override bool CanProcess(Type type) { return true; }

        public override fsResult TrySerialize(object instance, out fsData serialized, Type storageType) {
            serialized = fsData.CreateDictionary();
            fsResult result = fsResult.Success;
            foreach (fsMetaMember member in fsMetaMember.Get(instance.GetType())) {
                fsData memberData;
                fsResult memberResult = Serializer.TrySerialize(member.StorageType, member.Read(instance), out memberData);
                result.AddMessages(memberResult);
                if (memberResult.Succeeded) {
                    serialized.AsDictionary[member.JsonName] = memberData;
                }
            }
            return result;
        }

        /// <summary>A member that fails is skipped and its messages kept as warnings; absent members keep their values.</summary>
        public override fsResult TryDeserialize(fsData data, ref object instance, Type storageType) {
            fsResult result = CheckType(data, fsDataType.Object);
            if (result.Failed) {
                return result;
            }
            foreach (fsMetaMember member in fsMetaMember.Get(storageType)) {
                fsData memberData;
                if (!data.AsDictionary.TryGetValue(member.JsonName, out memberData)) {
                    continue;
                }
                object value = member.Read(instance);
                fsResult memberResult = Serializer.TryDeserialize(memberData, member.StorageType, ref value);
                result.AddMessages(memberResult);
                if (memberResult.Succeeded) {
                    member.Write(instance, value);
                }
            }
            return result;
        }
    }

    /// <summary>bool, numbers, char and string. Numbers are read from Int64, Double or numeric text.</summary>
    internal sealed class fsPrimitiveConverter : fsConverter {
        public override bool CanProcess(Type type) { return type.IsPrimitive || type == typeof(string) || type == typeof(decimal); }
        public override bool RequestCycleSupport(Type storageType) { return false; }
        public override bool RequestInheritanceSupport(Type storageType) { return false; }

        public override fsResult TrySerialize(object instance, out fsData serialized, Type storageType) {
            switch (instance) {
                case bool b: serialized = new fsData(b); break;
                case string s: serialized = new fsData(s); break;
                case char c: serialized = new fsData(c.ToString()); break;
                // The float's shortest text, so 0.1f is written 0.1 rather than 0.100000001490116.
                case float f: serialized = new fsData(double.Parse(f.ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture)); break;
                case double _:
                case decimal _: serialized = new fsData(Convert.ToDouble(instance, CultureInfo.InvariantCulture)); break;
                default: serialized = new fsData(Convert.ToInt64(instance, CultureInfo.InvariantCulture)); break;
            }
            return fsResult.Success;
        }

        public override fsResult TryDeserialize(fsData data, ref object instance, Type storageType) {
            bool wantsBool = storageType == typeof(bool), wantsString = storageType == typeof(string) || storageType == typeof(char);
            if (wantsBool ? !data.IsBool : wantsString ? !data.IsString : !(data.IsInt64 || data.IsDouble || data.IsString)) {
                return fsResult.Fail("Bad data " + data + " for " + storageType);
            }
            object value = data.IsBool ? data.AsBool : data.IsInt64 ? data.AsInt64 : data.IsDouble ? data.AsDouble : (object)data.AsString;
            instance = storageType == typeof(string) ? value : Convert.ChangeType(value, storageType, CultureInfo.InvariantCulture);
            return fsResult.Success;
        }
    }

    /// <summary>Enums by name (numbers are read too).</summary>
    internal sealed class fsEnumConverter : fsConverter {
        public override bool CanProcess(Type type) { return type.IsEnum; }
        public override bool RequestCycleSupport(Type storageType) { return false; }
        public override bool RequestInheritanceSupport(Type storageType) { return false; }

        public override fsResult TrySerialize(object instance, out fsData serialized, Type storageType) {
            serialized = new fsData(instance.ToString());
            return fsResult.Success;
        }

        public override fsResult TryDeserialize(fsData data, ref object instance, Type storageType) {
            if (data.IsString) {
                // An unknown name makes Enum.Parse throw ArgumentException here, where
                // FullSerializer returns a failed result naming the missing enum name; numeric
                // text such as "3" also parses here.
                instance = Enum.Parse(storageType, data.AsString);
            } else if (data.IsInt64) {
                instance = Enum.ToObject(storageType, data.AsInt64);
            } else {
                return fsResult.Fail("Bad data " + data + " for enum " + storageType);
            }
            return fsResult.Success;
        }
    }

    /// <summary>Nullable&lt;T&gt;: null, or the value as T.</summary>
    internal sealed class fsNullableConverter : fsConverter {
        public override bool CanProcess(Type type) { return Nullable.GetUnderlyingType(type) != null; }
        public override bool RequestCycleSupport(Type storageType) { return false; }
        public override bool RequestInheritanceSupport(Type storageType) { return false; }
        public override object CreateInstance(fsData data, Type storageType) { return null; }

        public override fsResult TrySerialize(object instance, out fsData serialized, Type storageType) {
            return Serializer.TrySerialize(Nullable.GetUnderlyingType(storageType), instance, out serialized);
        }

        public override fsResult TryDeserialize(fsData data, ref object instance, Type storageType) {
            instance = null;
            return Serializer.TryDeserialize(data, Nullable.GetUnderlyingType(storageType), ref instance);
        }
    }

    /// <summary>Arrays, lists, sets and other collections with Add, as a JSON array.</summary>
    internal sealed class fsCollectionConverter : fsConverter {
        public override bool CanProcess(Type type) { return type.IsArray || typeof(IEnumerable).IsAssignableFrom(type) && AddMethod(type) != null; }
        public override bool RequestCycleSupport(Type storageType) { return !storageType.IsArray && base.RequestCycleSupport(storageType); }
        public override bool RequestInheritanceSupport(Type storageType) { return !storageType.IsArray; }

        private static Type ElementType(Type type) { return type.IsArray ? type.GetElementType() : fsMetaMember.GenericArguments(type, typeof(IEnumerable<>))[0]; }
        private static MethodInfo AddMethod(Type type) { return type.GetMethod("Add", new[] { ElementType(type) }); }

        public override object CreateInstance(fsData data, Type storageType) {
            return storageType.IsArray ? Array.CreateInstance(storageType.GetElementType(), 0) : base.CreateInstance(data, storageType);
        }

        public override fsResult TrySerialize(object instance, out fsData serialized, Type storageType) {
            serialized = fsData.CreateList();
            fsResult result = fsResult.Success;
            Type elementType = ElementType(storageType);
            foreach (object item in (IEnumerable)instance) {
                fsData itemData;
                fsResult itemResult = Serializer.TrySerialize(elementType, item, out itemData);
                result.AddMessages(itemResult);
                if (itemResult.Succeeded) {
                    serialized.AsList.Add(itemData);
                }
            }
            return result;
        }

        /// <summary>An item that fails is left out and its messages kept as warnings. A collection is emptied first.</summary>
        public override fsResult TryDeserialize(fsData data, ref object instance, Type storageType) {
            fsResult result = CheckType(data, fsDataType.Array);
            if (result.Failed) {
                return result;
            }
            Type elementType = ElementType(storageType);
            List<object> items = new List<object>();
            foreach (fsData itemData in data.AsList) {
                object item = null;
                fsResult itemResult = Serializer.TryDeserialize(itemData, elementType, ref item);
                result.AddMessages(itemResult);
                if (itemResult.Succeeded) {
                    items.Add(item);
                }
            }
            if (storageType.IsArray) {
                Array array = Array.CreateInstance(elementType, items.Count);
                for (int i = 0; i < items.Count; i++) {
                    array.SetValue(items[i], i);
                }
                instance = array;
            } else {
                storageType.GetMethod("Clear", Type.EmptyTypes)?.Invoke(instance, null);
                MethodInfo add = AddMethod(storageType);
                foreach (object item in items) {
                    add.Invoke(instance, new[] { item });
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Dictionaries: a JSON object when every key is written as a string (string and enum keys),
    /// otherwise a JSON array of {"Key": ..., "Value": ...}.
    /// </summary>
    internal sealed class fsDictionaryConverter : fsConverter {
        public override bool CanProcess(Type type) { return typeof(IDictionary).IsAssignableFrom(type); }

        public override fsResult TrySerialize(object instance, out fsData serialized, Type storageType) {
            Type[] types = fsMetaMember.GenericArguments(storageType, typeof(IDictionary<,>));
            fsResult result = fsResult.Success;
            List<KeyValuePair<fsData, fsData>> entries = new List<KeyValuePair<fsData, fsData>>();
            foreach (DictionaryEntry entry in (IDictionary)instance) {
                fsData keyData, valueData;
                fsResult entryResult = Serializer.TrySerialize(types[0], entry.Key, out keyData) + Serializer.TrySerialize(types[1], entry.Value, out valueData);
                result.AddMessages(entryResult);
                if (entryResult.Succeeded) {
                    entries.Add(new KeyValuePair<fsData, fsData>(keyData, valueData));
                }
            }
            if (entries.All(entry => entry.Key.IsString)) {
                serialized = fsData.CreateDictionary();
                foreach (var entry in entries) {
                    serialized.AsDictionary[entry.Key.AsString] = entry.Value;
                }
            } else {
                serialized = fsData.CreateList();
                foreach (var entry in entries) {
                    fsData pair = fsData.CreateDictionary();
                    pair.AsDictionary["Key"] = entry.Key;
                    pair.AsDictionary["Value"] = entry.Value;
                    serialized.AsList.Add(pair);
                }
            }
            return result;
        }

        /// <summary>Entries are added to (or replace keys in) what the dictionary already holds.</summary>
        public override fsResult TryDeserialize(fsData data, ref object instance, Type storageType) {
            IEnumerable<KeyValuePair<fsData, fsData>> entries;
            if (data.IsDictionary) {
                entries = data.AsDictionary.Where(entry => !fsSerializer.IsReservedKeyword(entry.Key))
                    .Select(entry => new KeyValuePair<fsData, fsData>(new fsData(entry.Key), entry.Value));
            } else if (data.IsList) {
                // A pair lacking "Key" or "Value" throws KeyNotFoundException here when the loop
                // below reaches it, where FullSerializer checks each pair and returns a failed
                // result.
                entries = data.AsList.Select(pair => new KeyValuePair<fsData, fsData>(pair.AsDictionary["Key"], pair.AsDictionary["Value"]));
            } else {
                return fsResult.Fail("Bad data " + data + " for dictionary " + storageType);
            }
            Type[] types = fsMetaMember.GenericArguments(storageType, typeof(IDictionary<,>));
            fsResult result = fsResult.Success;
            foreach (var entry in entries) {
                object key = null, value = null;
                fsResult entryResult = Serializer.TryDeserialize(entry.Key, types[0], ref key) + Serializer.TryDeserialize(entry.Value, types[1], ref value);
                result.AddMessages(entryResult);
                if (entryResult.Succeeded) {
                    ((IDictionary)instance)[key] = value;
                }
            }
            return result;
        }
    }
}
