/// <summary>
/// One entry of a ClassPatcher patch: the dot-separated field path and the new value as text.
/// </summary>
[System.Serializable]
public class PropertyChange
{
	public string p;
	public string v;
}
