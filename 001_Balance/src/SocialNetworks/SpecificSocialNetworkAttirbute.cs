/*
 * Attribute holding a SocialNetworkType, set once through its constructor and read through
 * NetworkType.
 */
using System;


namespace SocialNetworks
{
    public class SpecificSocialNetworkAttirbute : Attribute
    {
        /// <summary>
        /// Protected, so subclasses can read the type directly.
        /// </summary>
        protected SocialNetworkType type;

        public SpecificSocialNetworkAttirbute(SocialNetworkType type)
        {
            this.type = type;
        }

        public SocialNetworkType NetworkType
        {
            get { return type; }
        }
    }
}
