/*
 * Lists the workbook's data source elements, filters them by a visibility and privacy
 * configuration, and wraps the ones kept as data source objects. AllDataSources runs the same
 * query with a default configuration.
 */
using System.Diagnostics;
using Seldavex.PowerTools.Workbook.Config;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    [DebuggerDisplay("{Count} DataSource(s)")]
    internal partial class DataSourceCollection : IDataSourceCollection
    {
        public IEnumerable<IDataSource> AllDataSources =>
            DataSources(new DataSourceCollectionConfig());

        public IEnumerable<IDataSource> DataSources(
            DataSourceCollectionConfig? config = null)
        {
            config ??= new DataSourceCollectionConfig();

            // An element is kept when any of the four clauses holds; each clause pairs a hidden or
            // private state with that category's Skips flag.
            return DataSourcesRaw
                .Where(x => (x.IsHidden && config.Hidden.Skips) ||
                    (!x.IsHidden && config.NotHidden.Skips) ||
                    (!x.IsPrivateDataSource() &&
                        config.NotPrivate.Skips) ||
                    (x.IsPrivateDataSource() &&
                        config.Private.Skips))
                .Select(x => x.AsDataSource());
        }

        public IEnumerable<Datasource> DataSourcesRaw
        {
            get
            {
                // A missing data sources section or list yields an empty sequence rather than
                // failing.
                if (Model.XRoot.DataSources?.Datasources is not null)
                {
                    foreach (var item in Model.XRoot.DataSources.Datasources)
                    {
                        yield return item;
                    }
                }
            }
        }
    }
}
