using System;
using FullSerializer;
using UnityEngine;

namespace Balance
{
	/// <summary>
	/// Processor named by [fsObject(Processor = ...)] on a balance type. Such a processor replaces
	/// the serializer's own ones for that type, so it also does the "!name"/"!id" work for balance
	/// objects. The checks run in the editor, where balances are made; a shipped balance was
	/// checked when it was exported.
	/// </summary>
	public abstract class BalanceValidatorProcessor<T> : BalanceObjectNameSetter where T : class
	{
		protected abstract void OnValidate(T instance);

		protected void ThrowException(string format, params object[] args)
		{
			throw new Exception(string.Format("{0}: {1}", GetType().Name, args.Length == 0 ? format : string.Format(format, args)));
		}

		public override bool CanProcess(Type type)
		{
			return typeof(T).IsAssignableFrom(type);
		}

		public override void OnAfterSerialize(Type storageType, object instance, ref fsData data)
		{
			if (instance is BalanceObject)
			{
				base.OnAfterSerialize(storageType, instance, ref data);
			}
		}

		public override void OnBeforeDeserializeAfterInstanceCreation(Type storageType, object instance, ref fsData data)
		{
			if (instance is BalanceObject)
			{
				base.OnBeforeDeserializeAfterInstanceCreation(storageType, instance, ref data);
			}
		}

		public override void OnAfterDeserialize(Type storageType, object instance)
		{
			if (Application.isEditor && instance is T)
			{
				OnValidate((T)instance);
			}
		}
	}
}
