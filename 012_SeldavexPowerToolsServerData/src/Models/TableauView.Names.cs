namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Table and column names of <see cref="TableauView"/> for raw SQL (quoted and lower-cased by the query helper).
    /// </summary>
    public partial class TableauView
    {
        public const string TableName = nameof(TableauView);
        public const string IdColumnName = nameof(Id);
        public const string ContentUrlColumnName = nameof(ContentUrl);
        public const string ContentUrlViewSegmentColumnName = nameof(ContentUrlViewSegment);
        public const string IsDeletedColumnName = nameof(IsDeleted);
        public const string NameColumnName = nameof(Name);
        public const string WorkbookIdColumnName = nameof(WorkbookId);
        public const string IsPopulatedColumnName = "IsPopulated";
    }
}
