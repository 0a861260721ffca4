namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Table and column names of <see cref="VizQLSession"/> for raw SQL (quoted and lower-cased by the query helper).
    /// </summary>
    public partial class VizQLSession
    {
        public const string TableName = nameof(VizQLSession);
        public const string EnvironmentIdColumnName = nameof(EnvironmentId);
        public const string InitialTableauViewIdColumnName = nameof(InitialTableauViewId);
    }
}
