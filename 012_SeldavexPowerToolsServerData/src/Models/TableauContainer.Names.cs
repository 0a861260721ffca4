namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Table and column names of <see cref="TableauContainer"/> for raw SQL (quoted and lower-cased by the query helper).
    /// </summary>
    public partial class TableauContainer
    {
        public const string TableName = nameof(TableauContainer);
        public const string IdColumnName = nameof(Id);
        public const string NameColumnName = nameof(Name);
        public const string TypeColumnName = nameof(Type);
        public const string IsPopulatedColumnName = "IsPopulated";
        public const string NamePropertyName = nameof(Name);
    }
}
