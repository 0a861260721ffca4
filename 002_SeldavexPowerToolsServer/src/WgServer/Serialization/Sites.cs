/*
 * Maps a sites response onto SiteType records. The integer content_admin_mode is exposed as
 * SiteAdminMode by a direct cast, so a number with no named enum member still yields a value. The
 * Sites array defaults to empty rather than null.
 */
using System.Xml.Serialization;

namespace Seldavex.PowerTools.Server.WgServer.Serialization;

using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

    public class Sites
    {
        [XmlType("sites")]

        public class SitesResponse
        {
            [XmlElement("site")]
            public SiteType[] Sites { get; set; } = new SiteType[0];

            public class SiteType : ISite
            {
                [XmlElement("id")]
                public int Id { get; set; }
                [XmlElement("name")]
                public string Name { get; set; }
                [XmlElement("url_namespace")]
                public string UrlNamespace { get; set; }
                [XmlIgnore]
                public SiteAdminMode AdminMode => (SiteAdminMode)(AdminModeInt);
                [XmlElement("content_admin_mode")]
                public int AdminModeInt { get; set; }
            }
        }
    }
