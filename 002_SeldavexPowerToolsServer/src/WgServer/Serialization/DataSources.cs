/*
 * Maps a paged list of data sources. The response carries Pageable's paging attributes plus any
 * number of datasource elements, each with its ids, name, repository URL and owning project. Each
 * data source is exposed as IDataSource and as project content, and the nested project type serves
 * as IProject.
 */
namespace Seldavex.PowerTools.Server.WgServer.Serialization
{
    using global::System;
    using global::System.Xml.Serialization;
    using Seldavex.PowerTools.Server.WgServer.Interfaces;

    public partial class DataSources
    {
        [XmlType("datasources")]
        public partial class DataSourcesResponse : Pageable
        {
            /// <summary>
            /// Starts as an empty array rather than null before deserialization.
            /// </summary>
            [XmlElement("datasource")]
            public DataSource[] DataSources { get; set; } = Array.Empty<DataSource>();
        }

        [XmlType("datasource")]
        public partial class DataSource : IDataSource, IProjectContent
        {
            [XmlElement("id")]
            public int Id { get; set; }

            /// <summary>
            /// Nullable, so a datasource without a luid element keeps null instead of Guid.Empty.
            /// </summary>
            [XmlElement("luid")]
            public Guid? Luid { get; set; }

            [XmlElement("name")]
            public string Name { get; set; } = string.Empty;

            [XmlElement("repository-url")]
            public string RepositoryUrl { get; set; } = string.Empty;

            [XmlElement("project")]
            public ProjectType Project { get; set; }

            /// <summary>
            /// Explicit member hands back the same ProjectType object typed as IProject.
            /// </summary>
            [XmlIgnore]
            IProject IProjectContent.Project => this.Project;

            public partial class ProjectType : IProject
            {
                [XmlElement("id")]
                public int Id { get; set; }

                [XmlElement("name")]
                public string Name { get; set; } = string.Empty;

                [XmlElement("parent-project-id")]
                public int ParentProjectId { get; set; }

                [XmlElement("child-project-count")]
                public int ChildProjectCount { get; set; }
            }
        }
    }
}
