/*
 * Carries lists of tag labels in both directions: a tsRequest wrapper sends tags and a tsResponse
 * wrapper reads them back, each holding tag elements with a single label attribute.
 */
using System.Xml.Serialization;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Serialization
{
    public class Tags
    {
        [XmlType("tsResponse")]
        public class TagsResponse
        {
            [XmlElement("tags")]
            public TagsType Tags { get; set; } = new TagsType();
        }
        [XmlType("tsRequest")]
        public class TagsRequest
        {
            /// <summary>
            /// There is no default here, so an unset request writes no tags element.
            /// </summary>
            [XmlElement("tags")]
            public TagsType Tags { get; set; }
        }

        public class TagsType
        {
            [XmlElement("tag")]
            public TagType[] Tag { get; set; } = new TagType[0];
        }

        public class TagType : ITag
        {
            [XmlAttribute("label")]
            public string Label { get; set; }
        }
    }
}
