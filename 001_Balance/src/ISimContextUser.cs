/*
 * Holds a typed simulation context that is read through a property and set through SetSimContext.
 */
using Balance;

public interface ISimContextUser<SimContextType> where SimContextType : SimContext
{
    SimContextType SimContext
    {
        get;
    }

    void SetSimContext(SimContextType simContext);
}
