/// <summary>
/// Field placement of a card: width, speed, grid position and facing, with line as an alias for
/// position.x.
/// </summary>
public class BattleFieldPosition
{
	public int width;

	public int speed;

	public Vector2Int position;

	public int line
	{
		get
		{
			return position.x;
		}
		set
		{
			position.x = value;
		}
	}

	public bool lookForward;
}
