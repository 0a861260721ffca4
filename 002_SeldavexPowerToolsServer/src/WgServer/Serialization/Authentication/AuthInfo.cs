namespace Seldavex.PowerTools.Server.WgServer.Serialization.Authentication
{
    using global::System.Xml.Serialization;
    using Seldavex.PowerTools.Server.WgServer.Interfaces;

    /// <summary>
    /// The auth info document: announced endpoints, the RSA public key (hex) the password is
    /// encrypted with, the form token, the server version and, for a live session, its user.
    /// </summary>
    [XmlType("authinfo")]
    public class AuthInfo : IAuthInfo
    {
        [XmlElement("api")]
        public API Api { get; set; }

        [XmlElement("exponent")]
        public string Exponent { get; set; }

        [XmlElement("modulus")]
        public string Modulus { get; set; }

        [XmlElement("authenticity_token")]
        public string AuthenticityToken { get; set; }

        [XmlElement("version")]
        public VersionType Version { get; set; }

        [XmlElement("user")]
        public LoginUser User { get; set; }

        [XmlIgnore]
        IAPI IAuthInfo.Api => Api;

        [XmlIgnore]
        IVersion IAuthInfo.Version => Version;

        [XmlIgnore]
        IAuthInfoUser IAuthInfo.User => User;

        public class VersionType : IVersion
        {
            [XmlElement("external")]
            public string ExternalVersion { get; set; }

            [XmlElement("document")]
            public string DocumentVersion { get; set; }
        }
    }
}
