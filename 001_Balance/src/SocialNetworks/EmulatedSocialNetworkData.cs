/*
 * Carries the preset token that EmulatedSocialNetwork logs in with.
 */
using SocialNetworks;

namespace SocialNetworks
{
	public class EmulatedSocialNetworkData
	{
		public SocialToken socialToken;
	}
}
