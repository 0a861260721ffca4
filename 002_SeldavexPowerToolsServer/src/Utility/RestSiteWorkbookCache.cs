/*
 * Supplies workbooks to ThreadSafeResultCache. It lists them for the whole site when the server
 * supports that, and otherwise falls back to the workbooks listed for the connected user.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Rest.SortingFiltering;

namespace Seldavex.PowerTools.Server.Utility
{
    public class RestSiteWorkbookCache : ThreadSafeResultCache<Rest.Interfaces.IWorkbook>
    {
        private readonly IRestApiSiteConnection _restConnection;
        private readonly WorkbooksSorter _stableSort;

        public RestSiteWorkbookCache(IRestApiSiteConnection restConnection)
        {
            _restConnection = restConnection ?? throw new ArgumentNullException(nameof(restConnection));
            _stableSort = new WorkbooksSorter();
            // Sorting by creation time, ascending, gives site-wide paging one fixed order. The
            // sort is passed only on the site-wide path.
            _stableSort.AddSortField(new SortField<WorkbookSortFilterFields>(WorkbookSortFilterFields.CreatedAt,
                ListSortDirection.Ascending));
        }

        protected override Task<IResult<Rest.Interfaces.IWorkbook[]>> FetchCacheDataAsync(CancellationToken cancel)
        {
            if (_restConnection.Features.Workbooks.HasFeature(WorkbookFeatures.QueryWorkbooksForSite))
            {
                return _restConnection.Workbooks.ListAllPagesForSiteAsync(cancel, _stableSort, pageSize: TableauServerConnectionOptions.DefaultPageSize);
            }

            // On the fallback path no sort is passed, so the order is whatever the user listing
            // returns. The result holds only what that listing covers.
            return _restConnection.Workbooks.ListAllPagesForUserAsync(cancel, pageSize: TableauServerConnectionOptions.DefaultPageSize);
        }
    }
}
