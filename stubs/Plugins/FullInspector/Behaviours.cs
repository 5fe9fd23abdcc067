// Stand-in for FullInspector: the base classes whose fields FullInspector serializes. Here they are plain engine objects.
using UnityEngine;

namespace FullInspector
{
    public sealed class FullSerializerSerializer { }

    public abstract class BaseBehavior<TSerializer> : MonoBehaviour
    {
        /// <summary>
        /// The body is empty here, but FullInspector's Awake restores the fields it serialized, so
        /// a subclass's base.Awake() call does nothing in this stub.
        /// </summary>
        protected virtual void Awake() { }
    }

    public abstract class BaseScriptableObject<TSerializer> : ScriptableObject { }

    public abstract class SharedInstance<T, TSerializer> : BaseScriptableObject<TSerializer> { }

    public class InspectedProperty { }

    public class InspectedMethod { }

    public class fiGraphMetadata { }

    public class tkControlEditor { }
}

namespace FullInspector.Internal
{
    public interface fiILoadedSerializers
    {
        System.Type DefaultSerializerProvider { get; }
        System.Type[] AllLoadedSerializerProviders { get; }
    }

    public class fiPropertyDrawerMonoBehaviorContainer<T> : MonoBehaviour { }
}

namespace FullInspector.Serializers.FullSerializer
{
    public class FullSerializerMetadata { }
}
