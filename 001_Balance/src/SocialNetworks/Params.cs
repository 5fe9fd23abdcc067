/*
 * String key-value bag handed to callbacks; map stays null until assigned.
 */
using System.Collections.Generic;


namespace SocialNetworks
{
    public class Params
    {
        public Dictionary<string, string> map;
    }
}
