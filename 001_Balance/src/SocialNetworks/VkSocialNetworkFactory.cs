/*
 * Factory whose Get returns null, so callers receive no network instance from it.
 */
namespace SocialNetworks
{
public class VkSocialNetworkFactory 
{
    public VkSocialNetworkFactory()
    {
        
    }

    public static ISocialNetwork Get()
    {
        return null;
    }
}
}
