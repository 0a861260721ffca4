/*
 * Reads the pagination element that paged list replies carry alongside their items, giving the
 * current page number, the page size and the total number of items available.
 */
using System.Xml.Serialization;

namespace Seldavex.PowerTools.Server.Rest.Serialization
{
    public class Pagination
    {
        [XmlType("tsResponse")]
        public class PaginationResponse
        {
            public class PaginationType
            {
                [XmlAttribute("pageNumber")]
                public int PageNumber { get; set; }

                [XmlAttribute("pageSize")]
                public int PageSize { get; set; }

                /// <summary>
                /// Compared with pageSize, this tells how many pages exist; for example, 250
                /// available at a page size of 100 spans three pages.
                /// </summary>
                [XmlAttribute("totalAvailable")]
                public int TotalAvailable { get; set; }
            }

            [XmlElement("pagination")]
            public PaginationType Pagination { get; set; }
        }
    }
}
