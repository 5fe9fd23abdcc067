/*
 * Maps a SocialNetworkType to a newly added ISocialNetwork component on the given GameObject. Each
 * call adds another component, and any type without a case, such as AppleGameCenter, throws.
 */
using System;
using UnityEngine;

namespace SocialNetworks {
    static public class SocialNetworkFactory {
        static public ISocialNetwork Create(GameObject gameObject, SocialNetworkType socialNetworkType) {
            switch (socialNetworkType) {
                case SocialNetworkType.None: 	    return gameObject.AddComponent<EmptySocialNetwork>();
                case SocialNetworkType.GooglePlus: 	return gameObject.AddComponent<GooglePlusSocialNetwork>();
                case SocialNetworkType.Facebook:    return gameObject.AddComponent<FacebookSocialNetwork>();
                case SocialNetworkType.Vk:          return gameObject.AddComponent<VkontakteSocialNetwork>();
                default:                            throw new Exception("Unsupported social network type " + socialNetworkType);
            }
        }
    }
}
