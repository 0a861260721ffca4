/*
 * Carries one data source reference found during a dependency search to DataSourceFound handlers,
 * which may set ReplacementDataSourceName. The declaration may be null when no data source by that
 * name is declared. When one is given, its Name must contain the reported name, or the constructor
 * throws.
 */
using System;

namespace Seldavex.PowerTools.Workbook.Physical.Search
{
    public sealed class DataSourceFoundEventArgs : SearchResultEventArgs
    {
        // technically, _dataSource can be null
        private readonly WorkbookDataSources.DataSourceLocalType _dataSource;
        private readonly string _dataSourceName;

        public DataSourceFoundEventArgs(WorkbookDataSources.DataSourceLocalType dataSource, string dataSourceName, DependencySearchResultContext context)
            : base(context)
        {
            if (dataSourceName == null)
                throw new ArgumentNullException(nameof(dataSourceName));
            if (dataSource != null && !dataSource.Name.ContainsValue(dataSourceName))
                throw new ArgumentException("data source name must match", nameof(dataSourceName));

            _dataSource = dataSource;
            _dataSourceName = dataSourceName;
        }

        public WorkbookDataSources.DataSourceLocalType DataSource => _dataSource;

        public string DataSourceName => _dataSourceName;

        public string ReplacementDataSourceName { get; set; }
    }
}
