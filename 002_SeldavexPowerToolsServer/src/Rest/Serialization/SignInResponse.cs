/*
 * Reads the tsResponse returned by sign-in: the token, the signed-in user's id, and the site's id
 * and content URL. The site is exposed as ISeldavexLocation.
 */
using System;
using System.Xml.Serialization;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Serialization;

public partial class Authentication
{
    [XmlType("tsResponse")]
    public class SignInResponse
    {
        [XmlElement("credentials")]
        public CredentialsType Credentials { get; set; } = new();

        public class CredentialsType
        {
            [XmlAttribute("token")]
            public string Token { get; set; }

            [XmlElement("user")]
            public UserType User { get; set; }

            [XmlElement("site")]
            public SiteType Site { get; set; }

            public class UserType
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }
            }

            /// <summary>
            /// Implementing ISeldavexLocation lets the site from the sign-in reply be passed
            /// wherever that interface is accepted.
            /// </summary>
            public class SiteType : ISeldavexLocation
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }

                [XmlAttribute("contentUrl")]
                public string ContentUrl { get; set; }
            }
        }
    }
}
