/*
 * Supplies site views to ThreadSafeResultCache. It first checks that the server supports querying
 * views for a whole site, and otherwise hands back a failed result.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Rest.SortingFiltering;

namespace Seldavex.PowerTools.Server.Utility
{
    public class RestSiteViewCache : ThreadSafeResultCache<Rest.Interfaces.IView>
    {
        private readonly IRestApiSiteConnection _restConnection;
        private readonly ViewsSorter _stableSort;

        public RestSiteViewCache(IRestApiSiteConnection restConnection)
        {
            _restConnection = restConnection ?? throw new ArgumentNullException(nameof(restConnection));
            _stableSort = new ViewsSorter();
            // Sorting by creation time, ascending, gives the paged requests one fixed order.
            _stableSort.AddSortField(new SortField<ViewsSortFilterFields>(ViewsSortFilterFields.CreatedAt,
                ListSortDirection.Ascending));
        }

        protected override Task<IResult<Rest.Interfaces.IView[]>> FetchCacheDataAsync(CancellationToken cancel)
        {
            // When the feature check fails, its exception is wrapped in an already completed
            // failed result. The cache therefore receives a failure rather than a thrown
            // exception.
            if (!_restConnection.ServerConnection.VerifyFeature(_restConnection.Features.Views,
                    ViewFeatures.QueryViewsForSite, out var exception))
            {
                return Task.FromResult(Result<Rest.Interfaces.IView[]>.FromException(exception));
            }

            // Reads every page of the site's views at the default page size.
            return _restConnection.Views.ListAllPagesForSiteAsync(cancel, _stableSort, pageSize: TableauServerConnectionOptions.DefaultPageSize);
        }
    }
}
