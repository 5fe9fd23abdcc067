/*
 * Factory whose Get builds a new FBSocialNetwork on every call.
 */
namespace SocialNetworks.Legacy
{
public class FBSocialNetworkFactory
{
    public FBSocialNetworkFactory()
    {

    }

    public static ISocialNetwork Get()
    {
        return new FBSocialNetwork();
    }
}
}
