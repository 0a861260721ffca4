/*
 * Reads the reply to starting an upload session: a fileUpload element whose session id is kept as
 * an opaque string and whose fileSize is a long.
 */
using System.Xml.Serialization;

namespace Seldavex.PowerTools.Server.Rest.Serialization
{
    public class FileUpload
    {
        [XmlType("tsResponse")]
        public class FileUploadResponse
        {
            public class FileUploadType
            {
                [XmlAttribute("uploadSessionId")]
                public string UploadSessionId { get; set; }

                /// <summary>
                /// A long holds sizes beyond the int range.
                /// </summary>
                [XmlAttribute("fileSize")]
                public long FileSize { get; set; }
            }

            [XmlElement("fileUpload")]
            public FileUploadType FileUpload { get; set; }
        }
    }
}
