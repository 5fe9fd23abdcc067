using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Events animators translate events into different kinds of effects.
// The typical effect would be some sort of visual representation of an event emitted by the core simulation.
public abstract class SimEventAnimator<SimContextType, SimEventType, PlayerSimContextType> : MonoBehaviour, ISimEventAnimator<SimContextType, SimEventType, PlayerSimContextType>, IPlayerContextUser<SimContextType, SimEventType, PlayerSimContextType>
    where SimContextType : SimContext
    where SimEventType : SimEvent<SimContextType>
    where PlayerSimContextType : PlayerSimContext<SimContextType, SimEventType> {
    /// <summary>
    /// Maps each event type to a wrapper bound to this instance; it is filled in Awake.
    /// </summary>
    private Dictionary<Type, SimEventAnimatorMethodWrapper<SimEventType>> handlersForSimEventTypes;

    // Making the dictionary static is a significant optimization.
    // It turns SimEventAnimator into a pretty much a singleton, but in practice it should work fine.
    private static Dictionary<Type, Dictionary<Type, MethodInfo>> typeMethodInfosForSimEventTypes = new Dictionary<Type, Dictionary<Type, MethodInfo>>();

    /// <summary>
    /// Reflects once for each concrete type and then reuses the cached result; the static cache is
    /// not locked.
    /// </summary>
    private Dictionary<Type, MethodInfo> GetMethodInfosForSimEventTypes() {
        Type type = GetType();

        // Cached?
        if (typeMethodInfosForSimEventTypes.ContainsKey(type)) {
            return typeMethodInfosForSimEventTypes[type];
        }

        // Nope, cache it.
        Dictionary<Type, MethodInfo> methodInfosForSimEventTypes = new Dictionary<Type, MethodInfo>();
        // Only public instance methods are scanned, so a private handler is ignored without any
        // error.
        foreach (MethodInfo methodInfo in type.GetMethods(BindingFlags.Public | BindingFlags.Instance)) {
            // Only SimEvent handlers.
            if (!methodInfo.IsDefined(typeof(SimEventHandlerAttribute), false)) {
                continue;
            }

            // SimEventHandlers have a single argument, and the argument is a SimEvent.
            ParameterInfo[] methodParameterInfos = methodInfo.GetParameters();
            // This reads the first parameter before the count check, so a handler with no
            // parameters throws IndexOutOfRange and not the message below.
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
            // Keys are exact parameter types, so two handlers for the same type are rejected.
            if (methodInfosForSimEventTypes.ContainsKey(simEventType)) {
                throw new ApplicationException(string.Format(
                    "{0} SimEventAnimator can not have more than one animator for same event type {1}",
                    type, simEventType
                ));
            }
            // Animators must return IEnumerator so the result can run as a coroutine.
            if (methodInfo.ReturnType != typeof(IEnumerator)) {
                throw new ApplicationException(string.Format(
                    "{0} SimEventHandler method return type must be {1}",
                    type, typeof(IEnumerator)
                ));
            }

            // Good, save it.
            methodInfosForSimEventTypes.Add(simEventType, methodInfo);
        }

        // The type is added only after all checks pass, so a failed check leaves nothing cached.
        typeMethodInfosForSimEventTypes.Add(type, methodInfosForSimEventTypes);
        return methodInfosForSimEventTypes;
    }

    /// <summary>
    /// Subclasses that override this must call base, or handlersForSimEventTypes stays null.
    /// </summary>
    protected virtual void Awake() {
        var methodInfosForSimEventTypes = GetMethodInfosForSimEventTypes();

        handlersForSimEventTypes = new Dictionary<Type, SimEventAnimatorMethodWrapper<SimEventType>>();
        foreach (var methodInfoForSimEventType in methodInfosForSimEventTypes) {
            Type simEventType = methodInfoForSimEventType.Key;
            MethodInfo methodInfo = methodInfoForSimEventType.Value;

            // A SimEventAnimatorMethodWrapper<InputSimEventType, SimEventType> is built for each
            // handled event type and bound to this animator instance. This lets the handler methods
            // take InputSimEventType (a subclass of SimEventType) while the handlers are still
            // stored by event type in a single generic dictionary.
            SimEventAnimatorMethodWrapper<SimEventType> wrapper = (SimEventAnimatorMethodWrapper<SimEventType>) Activator.CreateInstance(typeof(SimEventAnimatorMethodWrapper<,>)
                .MakeGenericType(new Type[] {
                    simEventType, typeof(SimEventType)
                }
            ));
            // The method must match the delegate signature, or CreateDelegate throws.
            wrapper.Create(methodInfo, this);
            handlersForSimEventTypes.Add(simEventType, wrapper);
        }
    }

    public PlayerSimContextType PlayerSimContext { get; private set; }

    public void SetPlayerSimContext(PlayerSimContextType playerSimContext) {
        PlayerSimContext = playerSimContext;
    }

    public bool CanAnimateSimEventType(Type simEventType) {
        // Matches the exact runtime type only; subclasses of a handled event are not matched.
        return handlersForSimEventTypes.ContainsKey(simEventType);
    }

    public void AnimateSimEvent(Type simEventType, SimEventType simEvent) {
        // Runs as a coroutine on this MonoBehaviour, so it stops if the object is disabled.
        StartCoroutine(handlersForSimEventTypes[simEventType].Invoke(simEvent));
    }
}
