namespace ChartboostSDK {
	/**
	 * An enum containing the possible errors when a click on an ad fails.
	 */
	public enum CBClickError {
		/// <summary>
		/// Values are fixed explicitly from 0 to 3; do not renumber them.
		/// </summary>
		UriInvalid = 0,
		UriUnrecognized = 1,
		AgeGateFailure = 2,
		Internal = 3
	};
}
