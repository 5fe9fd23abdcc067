/// <summary>
/// Dataless battle event; only its type carries meaning.
/// </summary>
public class PrepareToFightEvent : BattleEvent<PrepareToFightEvent>
{
}
