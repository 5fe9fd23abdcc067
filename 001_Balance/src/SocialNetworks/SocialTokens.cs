/*
 * Defines the per-network credential objects returned through GetSocialToken for verification on
 * the server side. The base keeps the user id, and each subclass reports its own socialNetworkType
 * and adds the fields its network supplies. FacebookToken also carries the user's pending
 * AppRequest entries.
 */
using System.Collections.Generic;


namespace SocialNetworks {
    public abstract class SocialToken {
        public string userId;
        public abstract SocialNetworkType socialNetworkType { get; }
    }

    public class GooglePlusToken : SocialToken {
        public string serverAuthCode;
        public string localUserId;
        public override SocialNetworkType socialNetworkType {
            get {
                return SocialNetworkType.GooglePlus;
            }
        }
    }

    /*
     * Stores request information
     * Used for requests remainder
     */
    public class AppRequest {
        public string id;
        public string fromUserId;
        public string toUserId;
        public string message;
        public bool unread;
    }

    /*
     * Stores facebook token and requests
     */
    public class FacebookToken : SocialToken {
        public string token;
        public List<AppRequest> requests;
        public override SocialNetworkType socialNetworkType {
            get {
                return SocialNetworkType.Facebook;
            }
        }
    }       

    /// <summary>
    /// Filled by VkontakteSocialNetwork.Login with the VK user id and access token.
    /// </summary>
    public class VkontakteToken : SocialToken {
        public string token;
        public override SocialNetworkType socialNetworkType {
            get {
                return SocialNetworkType.Vk;
            }
        }
    }

    public class AppleGameCenterToken : SocialToken {
        public override SocialNetworkType socialNetworkType {
            get {
                return SocialNetworkType.AppleGameCenter;
            }
        }

        public string bundleId;
        public long timestamp;
        public string salt;
        public string publicKeyUrl;
        public string signature;
    }
}
