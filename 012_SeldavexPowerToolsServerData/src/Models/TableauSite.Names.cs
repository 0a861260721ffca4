namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Table and column names of <see cref="TableauSite"/> for raw SQL (quoted and lower-cased by the query helper).
    /// </summary>
    public partial class TableauSite
    {
        public const string TableName = nameof(TableauSite);
        public const string IdColumnName = nameof(Id);
        public const string ContentUrlColumnName = nameof(ContentUrl);
        public const string EnvironmentIdColumnName = nameof(EnvironmentId);
        public const string IsDeletedColumnName = nameof(IsDeleted);
        public const string NameColumnName = nameof(Name);
        public const string TableauSiteIdColumnName = nameof(TableauSiteId);
        public const string TableauSiteLuidColumnName = nameof(TableauSiteLuid);
        public const string IsPopulatedColumnName = "IsPopulated";
    }
}
