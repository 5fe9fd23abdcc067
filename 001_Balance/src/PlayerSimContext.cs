// Base class for the SimContext used by an ISimEventAnimator.
public abstract class PlayerSimContext<SimContextType, SimEventType>
    where SimContextType : SimContext
    where SimEventType : SimEvent<SimContextType> {
}
