/*
 * Base for paged list responses, reading the total count, page size and page number from
 * attributes of the list element.
 */
namespace Seldavex.PowerTools.Server.WgServer.Serialization
{
    using global::System.Xml.Serialization;

    public partial class Pageable
    {
        [XmlAttribute("total_count")]
        public int TotalCount { get; set; }

        [XmlAttribute("page_size")]
        public int PageSize { get; set; }

        [XmlAttribute("page")]
        public int PageNumber { get; set; }
    }
}
