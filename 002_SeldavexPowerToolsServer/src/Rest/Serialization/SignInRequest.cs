/*
 * Shapes the tsRequest sign-in body: a credentials element with either a name and password or a
 * personal access token name and secret, plus site and user child elements.
 */
using System;
using System.Xml.Serialization;

namespace Seldavex.PowerTools.Server.Rest.Serialization;

public partial class Authentication
{
    [XmlType("tsRequest")]
    public class SignInRequest
    {
        [XmlElement("credentials")]
        public CredentialsType Credentials { get; set; }

        public class CredentialsType
        {
            [XmlAttribute("name")]
            public string Name { get; set; }

            [XmlAttribute("password")]
            public string Password { get; set; }

            [XmlElement("site")]
            public SiteType Site { get; set; }

            [XmlElement("user")]
            public UserType User { get; set; }

            /// <summary>
            /// XmlSerializer omits attributes and elements whose value is null, so whichever
            /// credential pair is left unset does not appear in the request.
            /// </summary>
            [XmlAttribute("personalAccessTokenName")]
            public string PersonalAccessTokenName { get; set; }

            [XmlAttribute("personalAccessTokenSecret")]
            public string PersonalAccessTokenSecret { get; set; }

            public class SiteType
            {
                [XmlAttribute("contentUrl")]
                public string ContentUrl { get; set; }
            }

            public class UserType
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }
            }
        }
    }
}
