/*
 * Wraps a handler method found by reflection in a delegate typed to its own input event, so
 * callers holding only the base event type can call it, and handlers with different inputs can
 * share one base-typed collection. TickHelpers converts between integer ticks, at 1000 per second,
 * and seconds, and spaces events evenly in time.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

public abstract class SimEventHandlerMethodWrapper<SimEventType> {
    public abstract void Create(MethodInfo methodInfo, object instance);

    public abstract IEnumerable<SimEventType> Invoke(SimEventType simEvent);
}

public class SimEventHandlerMethodWrapper<InputSimEventType, SimEventType> : SimEventHandlerMethodWrapper<SimEventType> where InputSimEventType : SimEventType
{
    delegate IEnumerable<SimEventType> Handler(InputSimEventType simEvent);

    Handler handler;

    override public void Create(MethodInfo methodInfo, object instance)
    {
        // CreateDelegate binds the method to the instance and throws ArgumentException if its
        // signature does not match Handler.
        handler = (Handler)Delegate.CreateDelegate(typeof(Handler), instance, methodInfo);
    }

    override public IEnumerable<SimEventType> Invoke(SimEventType simEvent)
    {
        // The downcast throws InvalidCastException if the event is not an InputSimEventType.
        return handler((InputSimEventType)simEvent);
    }

}

public static class TickHelpers
{
    public static double TicksToSeconds(this int x) { return x / 1000d; }
    /// <summary>
    /// Truncates toward zero, so 0.0015 s becomes 1 tick rather than 2.
    /// </summary>
    public static int SecondsToTicks(this double x) { return (int)(x * 1000f); }
    public static float TicksToAnimationTime(this int x) { return (float) (x / 1000d); }

    /// <summary>
    /// Delay of each event when shown one after another: 0, step, 2*step...
    /// </summary>
    public static int[] GetTickDelays(BattleEvent[] events, int step)
    {
        var delays = new int[events.Length];
        for (var i = 0; i < delays.Length; i++)
            delays[i] = i * step;
        return delays;
    }
}
