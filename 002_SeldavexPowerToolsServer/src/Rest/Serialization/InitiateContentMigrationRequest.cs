/*
 * Wraps a ContentMigrationManifest as the contentMigrationManifest element of a tsRequest
 * document.
 */
using System.Xml.Serialization;

namespace Seldavex.PowerTools.Server.Rest.Serialization
{
    public partial class ContentMigration
    {
        [XmlType("tsRequest")]
        public class InitiateContentMigrationRequest
        {
            [XmlElement("contentMigrationManifest")]
            public ContentMigrationManifest Manifest { get; set; }
        }
    }
}
