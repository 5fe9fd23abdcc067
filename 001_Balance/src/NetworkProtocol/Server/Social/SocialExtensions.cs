/*
 * Converts between two parallel social-network models: the enum and token types of this protocol
 * namespace and their counterparts in SocialNetworks. The network-type enums are mapped in both
 * directions by matching member names. Tokens are mapped one way only, from a SocialNetworks token
 * subclass to a protocol SocialToken that carries the network type and one filled-in sub-token.
 * Any value outside the handled cases throws.
 */
namespace NetworkProtocol.Server.Social
{
    using System;

    public static class SocialNetworkTypeExt
    {
        /// <summary>
        /// Each of the four named members maps to its same-named counterpart. Any other value, such
        /// as an integer cast to the enum that names no member, throws with that value in the
        /// message.
        /// </summary>
        public static SocialNetworks.SocialNetworkType ToSocialNetworkType(this SocialNetworkType socialNetworkType)
        {
            switch (socialNetworkType)
            {
                case SocialNetworkType.None:
                    return SocialNetworks.SocialNetworkType.None;

                case SocialNetworkType.GooglePlus:
                    return SocialNetworks.SocialNetworkType.GooglePlus;

                case SocialNetworkType.AppleGameCenter:
                    return SocialNetworks.SocialNetworkType.AppleGameCenter;

                case SocialNetworkType.Facebook:
                    return SocialNetworks.SocialNetworkType.Facebook;

                default:
                    throw new Exception("Unsupported SocialNetworkType: " + socialNetworkType);
            }
        }

        /// <summary>
        /// The inverse of ToSocialNetworkType for the same four members, so converting a handled
        /// value there and back returns it unchanged.
        /// </summary>
        public static SocialNetworkType ToNetworkSocialNetworkType(this SocialNetworks.SocialNetworkType socialNetworkType)
        {
            switch (socialNetworkType)
            {
                case SocialNetworks.SocialNetworkType.None:
                    return SocialNetworkType.None;

                case SocialNetworks.SocialNetworkType.GooglePlus:
                    return SocialNetworkType.GooglePlus;

                case SocialNetworks.SocialNetworkType.AppleGameCenter:
                    return SocialNetworkType.AppleGameCenter;

                case SocialNetworks.SocialNetworkType.Facebook:
                    return SocialNetworkType.Facebook;

                default:
                    throw new Exception("Unsupported SocialNetworkType: " + socialNetworkType);
            }
        }
    }

    public static class SocialTokenExt
    {
        public static SocialToken ToNetworkSocialToken(this SocialNetworks.SocialToken socialToken)
        {
            // Checks the runtime type with as-casts in the order Google Plus, Facebook, Game
            // Center, and returns on the first match. A null token fails every cast and reaches
            // the final throw.
            SocialNetworks.GooglePlusToken googlePlusToken = socialToken as SocialNetworks.GooglePlusToken;
            if (googlePlusToken != null)
            {
                // Only the GooglePlus sub-token is set; the Facebook and AppleGameCenter members
                // stay at their defaults.
                return new SocialToken { SocialNetworkType = SocialNetworkType.GooglePlus, GooglePlus = new GooglePlusToken { UserId = googlePlusToken.userId, ServerAuthCode = googlePlusToken.serverAuthCode, LocalUserId = googlePlusToken.localUserId } };
            }

            SocialNetworks.FacebookToken facebookToken = socialToken as SocialNetworks.FacebookToken;
            if (facebookToken != null)
            {
                // Each app request becomes a protocol Request in the same order, so an empty
                // requests collection yields an empty Requests list.
                System.Collections.Generic.List<Request> requests = new System.Collections.Generic.List<Request>();
                foreach (SocialNetworks.AppRequest appRequest in facebookToken.requests)
                {
                    requests.Add(new Request { RequestId = appRequest.id, FromUserId = appRequest.fromUserId, ToUserId = appRequest.toUserId, Unread = appRequest.unread });
                }

                return new SocialToken { SocialNetworkType = SocialNetworkType.Facebook, Facebook = new FacebookToken { UserId = facebookToken.userId, Token = facebookToken.token, Requests = requests } };
            }

            SocialNetworks.AppleGameCenterToken appleGameCenterToken = socialToken as SocialNetworks.AppleGameCenterToken;
            if (appleGameCenterToken != null)
            {
                return new SocialToken { SocialNetworkType = SocialNetworkType.AppleGameCenter, AppleGameCenter = new AppleGameCenterToken { UserId = appleGameCenterToken.userId, BundleId = appleGameCenterToken.bundleId, Timestamp = appleGameCenterToken.timestamp, Salt = appleGameCenterToken.salt, PublicKeyUrl = appleGameCenterToken.publicKeyUrl, Signature = appleGameCenterToken.signature } };
            }

            // Reached for null, for a plain SocialNetworks.SocialToken and for any subclass not
            // tested above.
            throw new Exception("Unsupported SocialToken type");
        }
    }
}
