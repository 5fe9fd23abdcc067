/*
 * Lets callers that hold only the base event type invoke a reflected animator method through a
 * typed delegate. Create binds the method to its instance once. Invoke casts the event down to the
 * handler's parameter type and returns the handler's IEnumerator.
 */
using System.Collections;
using System.Reflection;

// The gist of this class is setting up an encapsulation for delegating method wrappers.
public abstract class SimEventAnimatorMethodWrapper<SimEventType> {
    public abstract void Create(MethodInfo methodInfo, object instance);
    public abstract IEnumerator Invoke(SimEventType simEvent);
}

public class SimEventAnimatorMethodWrapper<InputSimEventType, SimEventType> : SimEventAnimatorMethodWrapper<SimEventType>
    where InputSimEventType : SimEventType {
    private delegate IEnumerator EnumeratorHandler(InputSimEventType simEvent);
    private EnumeratorHandler enumerableHandler;

    public override void Create(MethodInfo methodInfo, object instance) {
        // Delegate.CreateDelegate throws if the method cannot bind to EnumeratorHandler, so a
        // signature mismatch surfaces when Create is called rather than on Invoke.
        enumerableHandler = (EnumeratorHandler) System.Delegate.CreateDelegate(typeof(EnumeratorHandler),
            instance, methodInfo);
    }

    public override IEnumerator Invoke(SimEventType simEvent) {
        return enumerableHandler((InputSimEventType) simEvent);
    }
}
