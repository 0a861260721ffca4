/*
 * Holds the site, server and session attributes of a content migration manifest plus its entries.
 * It is sent inside InitiateContentMigrationRequest.
 */
using System.Xml.Serialization;

namespace Seldavex.PowerTools.Server.Rest.Serialization
{
    public partial class ContentMigration
    {
        public class ContentMigrationManifest
        {
            [XmlAttribute("sourceSiteUrlNamespace")]
            public string SourceSiteUrlNamespace { get; set; }

            [XmlAttribute("destinationSiteUrlNamespace")]
            public string DestinationSiteUrlNamespace { get; set; }

            [XmlAttribute("destinationServerUrl")]
            public string DestinationServerUrl { get; set; }

            [XmlAttribute("sourceSiteLuid")]
            public string SourceSiteLuid { get; set; }

            [XmlAttribute("destinationSiteLuid")]
            public string DestinationSiteLuid { get; set; }

            [XmlAttribute("sessionToken")]
            public string SessionToken { get; set; }

            /// <summary>
            /// Each array item is written as its own contentManifestEntries element directly under
            /// the manifest, with no wrapping list element. A null array writes none.
            /// </summary>
            [XmlElement("contentManifestEntries")]
            public ContentManifestEntries[] ManifestEntries { get; set; }
        }
    }
}
