namespace Seldavex.PowerTools.Server.WgServer.Serialization.Authentication
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// A site the credentials may sign in to.
    /// </summary>
    public class LoginSite
    {
        [XmlElement("url_namespace")]
        public string UrlNamespace { get; set; }

        [XmlElement("display_name")]
        public string DisplayName { get; set; }
    }
}
