namespace Balance.TutorialActions {
	/// <summary>
	/// What a highlight action points at (see UIButtonLocator).
	/// </summary>
	public interface IHighlightActionObjectLocator {
	}
}
