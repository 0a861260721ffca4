/*
 * Carries a column reference found by a dependency search, its data source name and the search
 * context, plus settable replacement names for handlers to fill in.
 */
using System.Reflection;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Physical.Search
{
    /// <summary>Encapsulates data from a search for column dependencies in a Seldavex document.</summary>
    [Obfuscation(Exclude = true)]
    public sealed class ColumnFoundEventArgs : SearchResultEventArgs
    {
        private readonly string _columnName;
        private readonly string _dataSourceName;

        /// <summary>
        /// Neither name is checked for null here, unlike the action counterpart; both are stored as
        /// given.
        /// </summary>
        public ColumnFoundEventArgs(string columnName, string dataSourceName, DependencySearchResultContext context)
            : base(context)
        {
            _columnName = columnName;
            _dataSourceName = dataSourceName;
        }

        public string ColumnName => _columnName;
        public string DataSourceName => _dataSourceName;
        public string? ReplacementDataSourceName { get; set; }
        public string? ReplacementColumnName { get; set; }
    }
}
