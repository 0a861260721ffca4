/*
 * Describes one contentManifestEntries element of a content migration manifest, with each field
 * written as a string XML attribute.
 */
using System.Xml.Serialization;

namespace Seldavex.PowerTools.Server.Rest.Serialization
{
    public partial class ContentMigration
    {
        public class ContentManifestEntries
        {
            [XmlAttribute("contentType")]
            public string ContentType { get; set; }

            [XmlAttribute("contentToken")]
            public string ContentToken { get; set; }

            [XmlAttribute("contentLuid")]
            public string ContentLuid { get; set; }

            [XmlAttribute("sequenceNumber")]
            public string SequenceNumber { get; set; }

            /// <summary>
            /// These defaults give an entry built without them a payloadType of EMBEDDED_CREDENTIAL
            /// and a non-null encryptedPayload, so XmlSerializer still writes both attributes.
            /// </summary>
            [XmlAttribute("payloadType")]
            public string PayloadType { get; set; } = "EMBEDDED_CREDENTIAL";

            [XmlAttribute("encryptedPayload")]
            public string EncryptedPayload { get; set; } = string.Empty;
        }
    }
}
