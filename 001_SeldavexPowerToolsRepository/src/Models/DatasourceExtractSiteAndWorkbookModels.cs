/*
 * Plain data classes for extract rows. Each extract links by nullable id to a data source, a
 * workbook, or both, and each of those carries a SiteModel for its site.
 */
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Models
{
    /// <summary>
    /// The extract rows that the extract repository returns, with their data source, workbook and site.
    /// </summary>
    public class DatasourceModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int SiteId { get; set; }
        public Guid Luid { get; set; }
        public string RepositoryUrl { get; set; }
        public SiteModel Site { get; set; }
    }

    public class ExtractModel
    {
        public int Id { get; set; }
        public string Descriptor { get; set; }
        /// <summary>
        /// Nullable because an extract row may have no data source. Datasource is the matching
        /// navigation object.
        /// </summary>
        public int? DataSourceTableauRepoId { get; set; }
        public DatasourceModel Datasource { get; set; }
        /// <summary>
        /// Nullable on the same terms as the data source id. The shown code doesn't make either id
        /// required.
        /// </summary>
        public int? WorkbookTableauRepoId { get; set; }
        public WorkbookModel Workbook { get; set; }
    }

    public class SiteModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string UrlNamespace { get; set; }
        public Guid Luid { get; set; }
    }

    public class WorkbookModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int SiteId { get; set; }
        public Guid Luid { get; set; }
        public string RepositoryUrl { get; set; }
        public SiteModel Site { get; set; }
    }
}
