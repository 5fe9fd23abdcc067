namespace ChartboostSDK {
	/**
	 * An enum containing the possible levels that can be used for various
	 * analytic events.
	 */
	public enum CBLevelType {
		/// <summary>
		/// Numbering starts at 1, so default(CBLevelType), which is 0, matches no named level.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA = 2,
		CHARACTER_LEVEL = 3,
		OTHER_SEQUENTIAL = 4,
		OTHER_NONSEQUENTIAL = 5
	};
}
