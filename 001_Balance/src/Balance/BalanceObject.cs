/*
 * Base types for balance objects, with static lookups that delegate to BalanceAccessor.Instance.
 * BalanceObject<T> and SingletonBalanceObject<T> take their own type as T, so AccessType is the
 * concrete class. Regular objects are found by their name, and singletons by the full name of
 * their type.
 */
using System;
using System.Collections.Generic;

namespace Balance {
    public abstract class BalanceObject : RuntimeBalanceObjectBase {
        public abstract Type AccessType { get; }
        public abstract string AccessName { get; }
        public int Id { get { return uniqueId; } }
    }

    public abstract class BalanceObject<T> : BalanceObject where T : BalanceObject<T> {
        protected BalanceObject() {
            CRTPChecker.Check<T>(this);
        }

        public override Type AccessType { get { return typeof(T); } }
        public override string AccessName { get { return name; } }

        public static IList<T> GetAll() {
            return BalanceAccessor.Instance.GetBalanceObjects<T>();
        }

        public static T Get(string name) {
            return BalanceAccessor.Instance.GetBalanceObject<T>(name);
        }

        /// <summary>
        /// Returns objects of the subtype TDerived found within the collection for T.
        /// </summary>
        public static IList<TDerived> GetAll<TDerived>() where TDerived : T {
            return BalanceAccessor.Instance.GetBalanceObjects<TDerived, T>();
        }

        public static TDerived Get<TDerived>(string name) where TDerived : T {
            // The `as` cast gives null when an object with this name exists but is not a TDerived,
            // and also when no object has this name.
            return BalanceAccessor.Instance.GetBalanceObject<T>(name) as TDerived;
        }
    }

    public abstract class SingletonBalanceObject : BalanceObject {
    }

    public abstract class SingletonBalanceObject<T> : SingletonBalanceObject where T : SingletonBalanceObject<T> {
        protected SingletonBalanceObject() {
            CRTPChecker.Check<T>(this);
        }

        public override Type AccessType { get { return typeof(T); } }
        public override string AccessName { get { return typeof(T).FullName; } }

        /// <summary>
        /// Looks the singleton up by typeof(T).FullName, the same key that AccessName returns.
        /// </summary>
        public static T Instance { get { return BalanceAccessor.Instance.GetBalanceObject<T>(typeof(T).FullName); } }
    }
}
