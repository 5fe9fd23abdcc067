using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// SimEvents are generated within the simulation logic, and generate SimEvents in turn.
// This is how the whole core simulation is implemented, basically.
public abstract class SimEventHandler<SimContextType, SimEventType, SimWaitEventType> : ISimEventHandler<SimContextType, SimEventType>, ISimContextUser<SimContextType>
    where SimContextType : SimContext
    where SimEventType : SimEvent<SimContextType>
    where SimWaitEventType : ISimWaitEvent<SimContextType, SimEventType>, SimEventType, new() {
    /// <summary>
    /// Reflection runs in the constructor, so a bad handler signature throws when the object is
    /// built.
    /// </summary>
    public SimEventHandler() {
        var methodInfosForSimEventTypes = GetMethodInfosForSimEventTypes();

        handlersForSimEventTypes = new Dictionary<Type, SimEventHandlerMethodWrapper<SimEventType>>();
        foreach (var methodInfoForSimEventType in methodInfosForSimEventTypes) {
            Type simEventType = methodInfoForSimEventType.Key;
            MethodInfo methodInfo = methodInfoForSimEventType.Value;

            // A SimEventHandlerMethodWrapper<InputSimEventType, SimEventType> is built for each
            // handled event type and bound to this handler instance. This lets the handler methods
            // take InputSimEventType (a subclass of SimEventType) while the handlers are still
            // stored by event type in a single generic dictionary.
            SimEventHandlerMethodWrapper<SimEventType> wrapper = (SimEventHandlerMethodWrapper<SimEventType>) Activator.CreateInstance(
                typeof(SimEventHandlerMethodWrapper<,>).MakeGenericType(new Type[] { simEventType, typeof(SimEventType) })
            );
            wrapper.Create(methodInfo, this);
            handlersForSimEventTypes.Add(simEventType, wrapper);
        }
    }

    private readonly Dictionary<Type, SimEventHandlerMethodWrapper<SimEventType>> handlersForSimEventTypes;

    // Making the dictionary static is a significant optimization.
    // It turns SimEventHandler into a pretty much pseudo-singleton, but
    // in practice this should work fine.
    private static Dictionary<Type, Dictionary<Type, MethodInfo>> typeMethodInfosForSimEventTypes = new Dictionary<Type, Dictionary<Type, MethodInfo>>();

    /// <summary>
    /// Same scan as the animator; the cache is static and shared by each closed generic type.
    /// </summary>
    private Dictionary<Type, MethodInfo> GetMethodInfosForSimEventTypes() {
        Type type = GetType();

        // Cached?
        if (typeMethodInfosForSimEventTypes.ContainsKey(type)) {
            return typeMethodInfosForSimEventTypes[type];
        }

        // Nope, cache it.
        Dictionary<Type, MethodInfo> methodInfosForSimEventTypes = new Dictionary<Type, MethodInfo>();
        // Only public instance methods are considered, so a handler that is not public is skipped
        // without error.
        foreach (MethodInfo methodInfo in type.GetMethods(BindingFlags.Public | BindingFlags.Instance)) {
            // Only SimEvent handlers.
            if (!methodInfo.IsDefined(typeof(SimEventHandlerAttribute), false)) {
                continue;
            }

            // SimEventHandlers have a single argument, and the argument is a SimEvent.
            ParameterInfo[] methodParameterInfos = methodInfo.GetParameters();
            // This is read before the length check; a handler with no parameters fails with
            // IndexOutOfRange.
            Type simEventType = methodParameterInfos[0].ParameterType;
            if (methodParameterInfos.Length != 1) {
                throw new ApplicationException(string.Format(
                    "{0} SimEventHandler method must have exactly one parameter",
                    type
                ));
            }
            if (!typeof(SimEventType).IsAssignableFrom(simEventType)) {
                throw new ApplicationException(string.Format(
                    "{0} SimEventHandler method parameter must be assignable from {1}",
                    type, typeof(SimEventType)
                ));
            }
            if (methodInfosForSimEventTypes.ContainsKey(simEventType)) {
                throw new ApplicationException(string.Format(
                    "{0} SimEventHandler can not have more than one handler for same event type {1}",
                    type, simEventType
                ));
            }
            // The return type must be exactly IEnumerable<SimEventType>; a handler returning
            // IEnumerable of a subtype is rejected.
            if (methodInfo.ReturnType != typeof(IEnumerable<SimEventType>)) {
                throw new ApplicationException(string.Format(
                    "{0} SimEventHandler method return type must be {1}",
                    type, typeof(IEnumerable<SimEventType>)
                ));
            }

            // Good, save it.
            methodInfosForSimEventTypes.Add(simEventType, methodInfo);
        }

        // The type is cached only after every method passes the checks.
        typeMethodInfosForSimEventTypes.Add(type, methodInfosForSimEventTypes);
        return methodInfosForSimEventTypes;
    }

    public SimContextType SimContext { get; private set; }

    public void SetSimContext(SimContextType simContext) {
        SimContext = simContext;
    }

    public bool CanHandleSimEventType(Type simEventType) {
        return handlersForSimEventTypes.ContainsKey(simEventType);
    }

    /// <summary>
    /// Throws KeyNotFoundException for an unhandled type; check CanHandleSimEventType first.
    /// </summary>
    public IEnumerable<SimEventType> HandleSimEvent(Type simEventType, SimEventType simEvent) {
        SimEventHandlerMethodWrapper<SimEventType> wrapper = handlersForSimEventTypes[simEventType];
        return wrapper.Invoke(simEvent);
    }


    // Create a Wait event of the current type.
    protected SimWaitEventType Wait(int waitTicks, IIgnoreTimeScale ignoreTimeScale = null) {
        var waitEvent = new SimWaitEventType();
        waitEvent.WaitTicks = waitTicks;
        waitEvent.IgnoreTimeScaleContext = ignoreTimeScale;

        return waitEvent;
    }

    // Create a Wait event of the current type, with an added terminator.
    protected SimWaitEventType WaitWithTerminator<SimEventToCheckType>(int waitTicks, System.Func<SimEventToCheckType, bool> waiter) where SimEventToCheckType : SimEventType {
        var waitEvent = new SimWaitEventType();
        waitEvent.WaitTicks = waitTicks;
        waitEvent.AddHandlerTerminator<SimEventToCheckType>(waiter);

        return waitEvent;
    }
}
