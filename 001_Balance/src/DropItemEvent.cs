/// <summary>
/// A dying card drops one item of the battle loot; the view shows it.
/// </summary>
public class DropItemEvent : BattleEvent<DropItemEvent>
{
	public CardId cardId;
	public NetworkProtocol.Inventory.ItemInstance item;
}
