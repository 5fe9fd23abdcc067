/*
 * Lookup contract for BalanceObject instances by integer id, by name with a type parameter or a
 * runtime Type, and listings by type. The Type overload reports success through its return value
 * and an out parameter.
 */
using System;
using System.Collections.Generic;
using Balance;

public interface IBalanceAccessor
{
	string BalanceVersion { get; }

	string BalanceSourceWithVersion { get; }

	string BalanceDescription { get; }

	BalanceObject GetBalanceObject(int id);

	T GetBalanceObject<T>(string balanceObjectName) where T : BalanceObject;

	IList<T> GetBalanceObjects<T>() where T : BalanceObject;

	IList<TDerived> GetBalanceObjects<TDerived, T>() where TDerived : T where T : BalanceObject;

	bool GetBalanceObject(Type type, string balanceObjectName, out BalanceObject balanceObject);
}
