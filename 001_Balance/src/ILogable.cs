/// <summary>
/// Implementers produce a log string from a given BattleSimContext.
/// </summary>
public interface ILogable
{
	string Log(BattleSimContext simContext);
}
