namespace ChartboostSDK {
	/**
	 * An enum containing the possible behaviors when attempting to show an
	 * ad that would obscure the system status bar.
	 */
	public enum CBStatusBarBehavior {
		//Ignore the problem and show the interstitial anyway. May prevent some user actions.
		Ignore = 0,
		//If the user has hardware buttons visible, choose those. Otherwise, hide the status bar when displaying.
		RespectButtons = 1,
		//Break-glass option: always hide the status bar, disregarding all context
		Respect = 2	
	};
}
