/*
 * Defines the XML shapes for site calls: a tsRequest body for creating a site, and tsResponse
 * bodies that hold either a list of sites or a single one, all mapped by XmlSerializer through
 * attributes. Admin mode travels as a string attribute. A wrapping property turns that string into
 * the SiteAdminMode enum, so the enum itself is never serialized directly.
 */
using System;
using System.Xml.Serialization;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Serialization
{
    public class Sites
    {
        #region request/response types

        [XmlType("tsRequest")]
        public class CreateRequest
        {
            [XmlElement("site")]
            public SiteType Site { get; set; }

            public class SiteType
            {
                [XmlAttribute("name")]
                public string Name { get; set; }

                [XmlAttribute("contentUrl")]
                public string ContentUrl { get; set; }

                /// <summary>
                /// Writes AdminMode on output and parses it back on input; when
                /// AdminMode is null the attribute is omitted entirely.
                /// </summary>
                [XmlAttribute("adminMode")]
                public string AdminModeValue
                {
                    get => AdminMode?.ToString();
                    // Parsing ignores case, so any casing of a member name maps to that member;
                    // text that names no member makes Enum.Parse throw during deserialization.
                    set => AdminMode = value == null ? (SiteAdminMode?)null : (SiteAdminMode)Enum.Parse(typeof(SiteAdminMode), value, true);
                }

                [XmlIgnore]
                public SiteAdminMode? AdminMode { get; set; }
            }
        }

        [XmlType("tsResponse")]
        public class SitesResponse
        {
            [XmlElement("sites")]
            public SitesType Sites { get; set; } = new SitesType();

            public class SitesType
            {
                [XmlElement("site")]
                public SiteType[] Site { get; set; } = new SiteType[0];
            }
        }

        [XmlType("tsResponse")]
        public class SiteResponse
        {
            [XmlElement("site")]
            public SiteType Site { get; set; }
        }

        #endregion

        public class SiteType : ISite
        {
            [XmlAttribute("id")]
            public Guid Id { get; set; }

            [XmlAttribute("name")]
            public string Name { get; set; }

            [XmlAttribute("contentUrl")]
            public string ContentUrl { get; set; }

            [XmlAttribute("adminMode")]
            public string AdminModeValue { get; set; }

            [XmlIgnore]
            public SiteAdminMode AdminMode => (SiteAdminMode)Enum.Parse(typeof(SiteAdminMode), AdminModeValue, true);
        }
    }
}
