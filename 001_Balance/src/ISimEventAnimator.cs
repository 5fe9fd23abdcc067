/// <summary>
/// Shows simulation events visually. CanAnimateSimEventType answers per event type, and
/// AnimateSimEvent receives the event together with its type.
/// </summary>
public interface ISimEventAnimator<SimContextType, SimEventType, PlayerSimContextType> : IPlayerContextUser<SimContextType, SimEventType, PlayerSimContextType> where SimContextType : SimContext where SimEventType : SimEvent<SimContextType> where PlayerSimContextType : PlayerSimContext<SimContextType, SimEventType>
{
    bool CanAnimateSimEventType(System.Type simEventType);
    void AnimateSimEvent(System.Type simEventType, SimEventType simEvent);
}
