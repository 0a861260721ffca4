/*
 * Maps view listings. ViewsResponse adds the repeated <view> elements to Pageable's members for
 * paged replies. ViewsType has the same element shape without paging and is nested inside each
 * workbook.
 */
using System.Xml.Serialization;

namespace Seldavex.PowerTools.Server.WgServer.Serialization;

public class Views
{
    [XmlType("views")]
    public class ViewsResponse : Pageable
    {
        [XmlElement("view")]
        public View[] Views { get; set; } = Array.Empty<View>();
    }

    public class ViewsType
    {
        [XmlElement("view")]
        public View[] Views { get; set; } = Array.Empty<View>();
    }

    [XmlType("view")]
    public class View : Interfaces.IView
    {
        [XmlElement("id")]
        public int Id { get; set; }

        [XmlElement("index")]
        public int Index { get; set; }

        [XmlElement("name")]
        public string Name { get; set; } = string.Empty;

        [XmlElement("repository-url")]
        public string RepositoryUrl { get; set; } = string.Empty;

        [XmlElement("workbook-url")]
        public string WorkbookUrl { get; set; } = string.Empty;
    }
}
