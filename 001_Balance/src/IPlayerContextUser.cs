/// <summary>
/// Gets and sets a player simulation context; the constraints tie context, event and player-context
/// types together.
/// </summary>
public interface IPlayerContextUser<SimContextType, SimEventType, PlayerSimContextType> where SimContextType : SimContext where SimEventType : SimEvent<SimContextType> where PlayerSimContextType : PlayerSimContext<SimContextType, SimEventType>
{
	PlayerSimContextType PlayerSimContext { get; }

	void SetPlayerSimContext(PlayerSimContextType playerSimContext);
}
