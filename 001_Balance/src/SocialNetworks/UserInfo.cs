namespace SocialNetworks {
    /// <summary>
    ///  Fields names follow facebook graph user models (http://developers.facebook.com/docs/graph-api/reference/v2.0/user/)
    /// </summary>
    public class UserInfo {
        /// <summary>
        /// All fields are strings, so dates and locations stay unparsed.
        /// </summary>
        public string id;
        public string name;
        public string gender;
        public string birthday;
        public string location;        
    }
}
