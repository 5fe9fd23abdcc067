using System;

// Just a C# attribute to let SimEventHandler know what methods are supposed to handle Sim events.
[AttributeUsage(AttributeTargets.Method)]
public class SimEventHandlerAttribute : Attribute {
}
