/// <summary>
/// An event of a simulation that runs on TContext. It carries no members: the simulator, its
/// handlers, waits and animators dispatch on the event's runtime type.
/// </summary>
public interface SimEvent<TContext>
{
}
