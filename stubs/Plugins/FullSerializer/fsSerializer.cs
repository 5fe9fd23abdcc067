// Replacement for the FullSerializer library: fsSerializer, objects to fsData and back.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace FullSerializer {
    /// <summary>
    /// Converts objects to fsData and back through its converters, calling its processors around
    /// each object. Within one top-level call, an object met a second time is written as
    /// {"$ref": id} and its first definition gets "$id"; a value whose runtime type differs from the
    /// declared one gets "$type" (full type name); a value that is not a JSON object but needs one
    /// of these keys is wrapped as {"$content": value, ...}. Not for use by two threads at once.
    /// </summary>
    public class fsSerializer {
        internal const string KeyRef = "$ref", KeyId = "$id", KeyType = "$type", KeyContent = "$content";

        private static readonly ConcurrentDictionary<string, Type> TypesByName = new ConcurrentDictionary<string, Type>();

        internal readonly fsReflectedConverter Reflected;
        private readonly List<fsConverter> converters;
        private readonly Dictionary<Type, fsDirectConverter> directConverters = new Dictionary<Type, fsDirectConverter>();
        private readonly List<fsObjectProcessor> processors = new List<fsObjectProcessor>();
        private readonly Dictionary<Type, fsBaseConverter> cachedConverters = new Dictionary<Type, fsBaseConverter>();
        private readonly Dictionary<Type, List<fsObjectProcessor>> cachedProcessors = new Dictionary<Type, List<fsObjectProcessor>>();

        // Reference tracking, cleared when the outermost call ends.
        private int depth;
        private readonly Dictionary<object, int> writtenIds = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        private readonly Dictionary<int, fsData> unreferencedDefinitions = new Dictionary<int, fsData>();
        private readonly HashSet<int> referencedBeforeDefined = new HashSet<int>();
        private readonly Dictionary<string, object> readObjects = new Dictionary<string, object>();

        public fsSerializer() {
            Reflected = new fsReflectedConverter();
            // FullSerializer also registers built-in converters for types such as Guid, DateTime
            // and Type, but this stub registers only these six plus any added through
            // AddConverter.
            converters = new List<fsConverter> {
                new fsNullableConverter(), new fsEnumConverter(), new fsPrimitiveConverter(),
                new fsDictionaryConverter(), new fsCollectionConverter(), Reflected
            };
            foreach (fsConverter converter in converters) {
                converter.Serializer = this;
            }
        }

        /// <summary>An fsDirectConverter serves its ModelType; an fsConverter goes before all earlier ones.</summary>
        public void AddConverter(fsBaseConverter converter) {
            converter.Serializer = this;
            if (converter is fsDirectConverter direct) {
                directConverters[direct.ModelType] = direct;
            } else {
                converters.Insert(0, (fsConverter)converter);
            }
            cachedConverters.Clear();
        }

        public void AddProcessor(fsObjectProcessor processor) {
            processors.Add(processor);
            cachedProcessors.Clear();
        }

        /// <summary>
        /// "$version" is only reserved here: this stub never writes it and never migrates data from
        /// earlier model versions when reading, unlike FullSerializer, which uses "$version" for
        /// versioned models.
        /// </summary>
        internal static bool IsReservedKeyword(string key) {
            return key == KeyRef || key == KeyId || key == KeyType || key == KeyContent || key == "$version";
        }

        public fsResult TrySerialize<T>(T instance, out fsData data) {
            return TrySerialize(typeof(T), instance, out data);
        }

        public fsResult TrySerialize(Type storageType, object instance, out fsData data) {
            List<fsObjectProcessor> typeProcessors = GetProcessors(instance == null ? storageType : instance.GetType());
            foreach (fsObjectProcessor processor in typeProcessors) {
                processor.OnBeforeSerialize(storageType, instance);
            }
            fsResult result = fsResult.Success;
            if (instance == null) {
                data = new fsData();
            } else {
                depth++;
                try {
                    result = SerializeShared(storageType, instance, out data);
                } finally {
                    if (--depth == 0) {
                        ClearReferences();
                    }
                }
            }
            foreach (fsObjectProcessor processor in typeProcessors) {
                processor.OnAfterSerialize(storageType, instance, ref data);
            }
            return result;
        }

        /// <summary>
        /// The first definition gets "$id" only once the object is met again: at that point if the
        /// definition is complete, or when it completes if the object refers to itself.
        /// </summary>
        private fsResult SerializeShared(Type storageType, object instance, out fsData data) {
            Type type = instance.GetType();
            if (!GetConverter(type).RequestCycleSupport(type)) {
                return SerializeWithType(storageType, instance, out data);
            }
            int id;
            if (writtenIds.TryGetValue(instance, out id)) {
                fsData definition;
                if (unreferencedDefinitions.Remove(id, out definition)) {
                    AddKey(definition, KeyId, new fsData(id.ToString(CultureInfo.InvariantCulture)));
                } else {
                    referencedBeforeDefined.Add(id);
                }
                data = fsData.CreateDictionary();
                data.AsDictionary[KeyRef] = new fsData(id.ToString(CultureInfo.InvariantCulture));
                return fsResult.Success;
            }
            id = writtenIds.Count;
            writtenIds[instance] = id;
            fsResult result = SerializeWithType(storageType, instance, out data);
            if (result.Failed) {
                return result;
            }
            if (referencedBeforeDefined.Contains(id)) {
                AddKey(data, KeyId, new fsData(id.ToString(CultureInfo.InvariantCulture)));
            } else {
                unreferencedDefinitions[id] = data;
            }
            return result;
        }

        private fsResult SerializeWithType(Type storageType, object instance, out fsData data) {
            Type type = instance.GetType();
            fsResult result = GetConverter(type).TrySerialize(instance, out data, type);
            if (result.Succeeded && type != storageType && GetConverter(storageType).RequestInheritanceSupport(storageType)) {
                AddKey(data, KeyType, new fsData(type.FullName));
            }
            return result;
        }

        private static void AddKey(fsData data, string key, fsData value) {
            if (!data.IsDictionary) {
                fsData content = data.Clone();
                data.BecomeDictionary();
                data.AsDictionary[KeyContent] = content;
            }
            data.AsDictionary[key] = value;
        }

        /// <summary>Fills instance from data; an existing instance of the right type is filled in place.</summary>
        public fsResult TryDeserialize<T>(fsData data, ref T instance) {
            object boxed = instance;
            fsResult result = TryDeserialize(data, typeof(T), ref boxed);
            if (result.Succeeded) {
                instance = boxed == null ? default(T) : (T)boxed;
            }
            return result;
        }

        public fsResult TryDeserialize(fsData data, Type storageType, ref object result) {
            List<fsObjectProcessor> typeProcessors;
            if (data.IsNull) {
                result = null;
                typeProcessors = GetProcessors(storageType);
                foreach (fsObjectProcessor processor in typeProcessors) {
                    processor.OnBeforeDeserialize(storageType, ref data);
                }
                foreach (fsObjectProcessor processor in typeProcessors) {
                    processor.OnAfterDeserialize(storageType, null);
                }
                return fsResult.Success;
            }
            depth++;
            try {
                fsResult deserializeResult = DeserializeShared(data, storageType, ref result, out typeProcessors);
                if (deserializeResult.Succeeded) {
                    foreach (fsObjectProcessor processor in typeProcessors) {
                        processor.OnAfterDeserialize(storageType, result);
                    }
                }
                return deserializeResult;
            } finally {
                if (--depth == 0) {
                    ClearReferences();
                }
            }
        }

        /// <summary>A "$ref" must name an "$id" read earlier in the same top-level call.</summary>
        private fsResult DeserializeShared(fsData data, Type storageType, ref object result, out List<fsObjectProcessor> typeProcessors) {
            fsData refData;
            if (!data.IsDictionary || !data.AsDictionary.TryGetValue(KeyRef, out refData)) {
                return DeserializeWithType(data, storageType, ref result, out typeProcessors);
            }
            typeProcessors = new List<fsObjectProcessor>();
            if (!readObjects.TryGetValue(IdOf(refData), out result)) {
                return fsResult.Fail("No object found with $id " + refData + " for $ref");
            }
            typeProcessors = GetProcessors(result.GetType());
            return fsResult.Success;
        }

        private fsResult DeserializeWithType(fsData data, Type storageType, ref object result, out List<fsObjectProcessor> typeProcessors) {
            fsResult typeResult = fsResult.Success;
            Type objectType = storageType;
            fsData typeData;
            if (data.IsDictionary && data.AsDictionary.TryGetValue(KeyType, out typeData)) {
                Type type = typeData.IsString ? FindType(typeData.AsString) : null;
                if (type == null) {
                    typeResult = fsResult.Fail("Unable to locate specified type " + typeData);
                } else if (!storageType.IsAssignableFrom(type)) {
                    typeResult.AddMessage("Ignoring type specifier; a field/property of type " + storageType + " cannot hold an instance of " + type);
                } else {
                    objectType = type;
                }
            }
            typeProcessors = GetProcessors(objectType);
            if (typeResult.Failed) {
                return typeResult;
            }
            foreach (fsObjectProcessor processor in typeProcessors) {
                processor.OnBeforeDeserialize(storageType, ref data);
            }
            fsBaseConverter converter = GetConverter(objectType);
            if (result == null || result.GetType() != objectType) {
                result = converter.CreateInstance(data, objectType);
            }
            foreach (fsObjectProcessor processor in typeProcessors) {
                processor.OnBeforeDeserializeAfterInstanceCreation(storageType, result, ref data);
            }
            fsData idData, content;
            if (data.IsDictionary && data.AsDictionary.TryGetValue(KeyId, out idData)) {
                readObjects[IdOf(idData)] = result;
            }
            if (data.IsDictionary && data.AsDictionary.TryGetValue(KeyContent, out content)) {
                data = content;
            }
            return typeResult + converter.TryDeserialize(data, ref result, objectType);
        }

        /// <summary>Ids are written as strings; numbers are read too.</summary>
        private static string IdOf(fsData id) {
            return id.IsString ? id.AsString : id.AsInt64.ToString(CultureInfo.InvariantCulture);
        }

        private void ClearReferences() {
            writtenIds.Clear();
            unreferencedDefinitions.Clear();
            referencedBeforeDefined.Clear();
            readObjects.Clear();
        }

        /// <summary>[fsObject(Converter)] first, then a direct converter for the exact type, then the first fsConverter that can process it.</summary>
        private fsBaseConverter GetConverter(Type type) {
            fsBaseConverter converter;
            if (cachedConverters.TryGetValue(type, out converter)) {
                return converter;
            }
            fsObjectAttribute attribute = type.GetCustomAttribute<fsObjectAttribute>(true);
            if (attribute != null && attribute.Converter != null) {
                converter = (fsBaseConverter)Activator.CreateInstance(attribute.Converter);
                converter.Serializer = this;
            } else if (directConverters.TryGetValue(type, out fsDirectConverter direct)) {
                converter = direct;
            } else {
                converter = converters.First(c => c.CanProcess(type));
            }
            return cachedConverters[type] = converter;
        }

        /// <summary>As in FullSerializer, an [fsObject(Processor)] on the type replaces the added processors.</summary>
        private List<fsObjectProcessor> GetProcessors(Type type) {
            List<fsObjectProcessor> typeProcessors;
            if (cachedProcessors.TryGetValue(type, out typeProcessors)) {
                return typeProcessors;
            }
            fsObjectAttribute attribute = type.GetCustomAttribute<fsObjectAttribute>(true);
            typeProcessors = attribute != null && attribute.Processor != null
                ? new List<fsObjectProcessor> { (fsObjectProcessor)Activator.CreateInstance(attribute.Processor) }
                : processors.Where(p => p.CanProcess(type)).ToList();
            return cachedProcessors[type] = typeProcessors;
        }

        private static Type FindType(string name) {
            return TypesByName.GetOrAdd(name, n => Type.GetType(n) ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(n)).FirstOrDefault(t => t != null));
        }
    }
}
