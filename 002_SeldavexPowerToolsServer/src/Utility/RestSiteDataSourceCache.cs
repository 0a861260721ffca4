/*
 * Supplies the REST data-source list that ThreadSafeResultCache stores, fetching every page of the
 * site's data sources in a fixed order.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Rest.SortingFiltering;

namespace Seldavex.PowerTools.Server.Utility
{
    public class RestSiteDataSourceCache : ThreadSafeResultCache<Rest.Interfaces.IDataSource>
    {
        private readonly IRestApiSiteConnection _restConnection;
        private readonly DataSourcesSorter _stableSort;

        public RestSiteDataSourceCache(IRestApiSiteConnection restConnection)
        {
            // A null connection is rejected at construction rather than on the first fetch.
            _restConnection = restConnection ?? throw new ArgumentNullException(nameof(restConnection));
            _stableSort = new DataSourcesSorter();
            // Sorting by creation time, ascending, keeps the order the same across the separate
            // page requests.
            _stableSort.AddSortField(new SortField<DataSourceSortFilterFields>(DataSourceSortFilterFields.CreatedAt,
                ListSortDirection.Ascending));
        }

        protected override Task<IResult<Rest.Interfaces.IDataSource[]>> FetchCacheDataAsync(CancellationToken cancel)
        {
            return _restConnection.DataSources.ListAllPagesAsync(cancel, _stableSort, pageSize: TableauServerConnectionOptions.DefaultPageSize);
        }
    }
}
