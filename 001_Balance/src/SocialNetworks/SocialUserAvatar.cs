using UnityEngine;

namespace SocialNetworks {
    /// <summary>
    /// A cache hit fills only userId and texture.
    /// </summary>
    public class SocialUserAvatar {
        public string userId;
        public Texture2D texture;
        public string url;
        public string thumbailUrl;
        public bool isSilhouette;
    }
}
