namespace Seldavex.PowerTools.Server.WgServer.Serialization.Authentication
{
    using global::System.Xml.Serialization;
    using Seldavex.PowerTools.Server.Interfaces;
    using Seldavex.PowerTools.Server.WgServer.Interfaces;

    /// <summary>
    /// The signed-in user and the site the session belongs to.
    /// </summary>
    public class LoginUser : IAuthInfoUser
    {
        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("site_namespace")]
        public string SiteUrlNamespace { get; set; }

        [XmlElement("site_prefix")]
        public string SitePrefix { get; set; }

        [XmlElement("site_displayname")]
        public string SiteDisplayName { get; set; }

        [XmlElement("admin_type")]
        public AdminType AdminType { get; set; }
    }
}
