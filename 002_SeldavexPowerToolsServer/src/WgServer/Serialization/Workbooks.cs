/*
 * Maps paged workbook listings. Each workbook carries its project and nested views, both exposed
 * through IWorkbook. Missing optional elements leave Luid null, Project null, and Views as an
 * empty wrapper.
 */
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Seldavex.PowerTools.Server.WgServer.Serialization;

public class Workbooks
{
    [XmlType("workbooks")]
    public class WorkbooksRepsonse : Pageable
    {
        [XmlElement("workbook")]
        public Workbook[] Workbooks { get; set; } = Array.Empty<Workbook>();
    }

    [XmlType("workbook")]
    public class Workbook : IWorkbook
    {
        [XmlElement("id")]
        public int Id { get; set; }

        [XmlElement("workbook-luid")]
        public Guid? Luid { get; set; }

        [XmlElement("name")]
        public string Name { get; set; } = string.Empty;

        [XmlElement("project")]
        public ProjectType? Project { get; set; }

        [XmlElement("repository-url")]
        public string RepositoryUrl { get; set; } = string.Empty;

        [XmlElement("views")]
        public Views.ViewsType Views { get; set; } = new();
        
        [XmlIgnore]
        IView[] IWorkbook.Views => this.Views?.Views ?? Array.Empty<IView>();

        [XmlIgnore]
        IProject IProjectContent.Project => this.Project!;

        public class ProjectType : IProject
        {
            [XmlElement("id")]
            public int Id { get; set; }

            [XmlElement("parent-project-id")]
            public int ParentProjectId { get; set; }

            [XmlElement("child-project-count")]
            public int ChildProjectCount { get; set; }

            [XmlElement("name")]
            public string Name { get; set; } = string.Empty;
        }
    }
}
