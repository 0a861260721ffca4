/*
 * Maps a tsResponse session element holding a site and a user, reusing Sites.SiteType and
 * Users.UserResponse.UserType rather than declaring types of its own.
 */
using System.Xml.Serialization;

namespace Seldavex.PowerTools.Server.Rest.Serialization
{
    public class Session
    {
        #region Responses

        [XmlType("tsResponse")]
        public class SessionResponse
        {
            [XmlElement("session")]
            public SessionType Session { get; set; }

            #region Nested Types

            public class SessionType
            {
                [XmlElement("site")]
                public Sites.SiteType Site { get; set; }

                [XmlElement("user")]
                public Users.UserResponse.UserType User { get; set; }
            }

            #endregion
        }


        #endregion
    }
}
