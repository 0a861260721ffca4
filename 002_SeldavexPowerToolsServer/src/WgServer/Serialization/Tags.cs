/*
 * Maps a <tags> reply whose repeated <tag> children become a string array, which is empty when
 * none appear.
 */
using System.Xml.Serialization;

namespace Seldavex.PowerTools.Server.WgServer.Serialization;

public class Tags
{
    [XmlType("tags")]
    public class TagsResponse
    {
        [XmlElement("tag")]
        public string[] Tags { get; set; } = Array.Empty<string>();
    }
}
