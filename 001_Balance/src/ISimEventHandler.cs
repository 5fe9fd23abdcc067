/*
 * Handles simulation events by type; handling one event can yield further events as a sequence.
 */
using System.Collections.Generic;

public interface ISimEventHandler<SimContextType, SimEventType> :  ISimContextUser<SimContextType> where SimContextType : SimContext where SimEventType : SimEvent<SimContextType>
{
    bool CanHandleSimEventType(System.Type simEventType);        
    /// <summary>
    /// The returned sequence carries any events produced in response to the handled one.
    /// </summary>
    IEnumerable<SimEventType> HandleSimEvent(System.Type simEventType, SimEventType simEvent);
}
