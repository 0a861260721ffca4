namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Table and column names of <see cref="TableauWorkbook"/> for raw SQL (quoted and lower-cased by the query helper).
    /// </summary>
    public partial class TableauWorkbook
    {
        public const string TableName = nameof(TableauWorkbook);
        public const string IdColumnName = nameof(Id);
        public const string ContainerIdColumnName = nameof(ContainerId);
        public const string ContentUrlColumnName = nameof(ContentUrl);
        public const string IsDeletedColumnName = nameof(IsDeleted);
        public const string NameColumnName = nameof(Name);
        public const string SiteIdColumnName = nameof(SiteId);
        public const string IsPopulatedColumnName = "IsPopulated";
    }
}
