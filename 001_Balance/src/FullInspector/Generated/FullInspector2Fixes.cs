/*
 * Binds Full Inspector to the FullSerializer backend. The base classes BaseBehavior,
 * BaseScriptableObject and SharedInstance pin the serializer type argument, and
 * fiLoadedSerializers reports FullSerializerMetadata as both the default provider and the only
 * loaded one. A drawer container type is declared for QuestConditionContainer.
 */
using Balance;
using FullInspector;
using FullInspector.Internal;
using FullSerializer;
using FullSerializer.Speedup;
using FullSerializer.Speedup.Balance;

namespace FullInspector.Generated
{
	/// <summary>
	/// An empty AddComponentMenu path keeps this storage component out of Unity's Add Component
	/// menu.
	/// </summary>
	[UnityEngine.AddComponentMenu("")]
	public class Generated_Balance_QuestConditionContainer_MonoBehaviourStorage : fiPropertyDrawerMonoBehaviorContainer<QuestConditionContainer>
	{
	}
}

namespace FullInspector
{
	public abstract class BaseBehavior : BaseBehavior<FullSerializerSerializer>
	{
	}

	public abstract class BaseScriptableObject : BaseScriptableObject<FullSerializerSerializer>
	{
	}

	public abstract class SharedInstance<T> : SharedInstance<T, FullSerializerSerializer>
	{
	}
}

namespace FullInspector.Internal
{
	public class fiLoadedSerializers : fiILoadedSerializers
	{
		public System.Type DefaultSerializerProvider
		{
			get
			{
				return typeof(FullInspector.Serializers.FullSerializer.FullSerializerMetadata);
			}
		}

		public System.Type[] AllLoadedSerializerProviders
		{
			get
			{
				// One entry, the same type that DefaultSerializerProvider returns.
				return new System.Type[1]
				{
					typeof(FullInspector.Serializers.FullSerializer.FullSerializerMetadata)
				};
			}
		}
	}
}

namespace FullSerializer.Speedup.Balance
{
	public class Registrar
	{
		public static void Register(fsSerializer serializer)
		{
		}
	}
}
