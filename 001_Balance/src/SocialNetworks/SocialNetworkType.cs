namespace SocialNetworks
{
    /// <summary>
    /// The networks SocialManager knows. The first four share their numbers with
    /// NetworkProtocol.Server.Social.SocialNetworkType, which callers compare as ints.
    /// </summary>
    public enum SocialNetworkType
    {
        None = 0,
        Facebook = 1,
        GooglePlus = 2,
        AppleGameCenter = 3,
        Vk = 4
    }
}
