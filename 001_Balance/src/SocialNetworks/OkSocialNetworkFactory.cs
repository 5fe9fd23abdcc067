/*
 * Factory whose Get returns null, so callers receive no network instance from it.
 */
namespace SocialNetworks
{
public class OkSocialNetworkFactory 
{
    public OkSocialNetworkFactory()
    {
        
    }

    public static ISocialNetwork Get()
    {
        return null;
    }
}
}
