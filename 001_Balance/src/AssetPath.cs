/// <summary>
/// Names of the client's assets that code compares against, such as scene names.
/// </summary>
public static class AssetPath
{
	public static class Client
	{
		public static class Scene
		{
			public const string battle = "battle";
		}
	}
}
