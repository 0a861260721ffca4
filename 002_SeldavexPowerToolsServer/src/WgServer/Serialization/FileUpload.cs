/*
 * Maps the result element of an upload call, read entirely from its attributes: the upload session
 * id plus the data and total numbers as 64-bit values.
 */
namespace Seldavex.PowerTools.Server.WgServer.Serialization
{
    using global::System.Xml.Serialization;

    public partial class FileUpload
    {
        [XmlType("result")]
        public partial class FileUploadResponse
        {
            [XmlAttribute("guid")]
            public string UploadSessionId { get; set; }

            [XmlAttribute("data")]
            public long Data { get; set; }

            [XmlAttribute("total")]
            public long Total { get; set; }
        }
    }
}
