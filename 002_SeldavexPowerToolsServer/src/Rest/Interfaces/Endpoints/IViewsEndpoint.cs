/*
 * Declares the REST operations for listing every view on a site, either one page at a time or all
 * pages gathered into one array. Both forms accept an optional sorter but no filter.
 */
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Rest.SortingFiltering;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints
{
    public interface IViewsEndpoint
    {
        Task<IPagedResult<IView>> ListPageForSiteAsync(
            CancellationToken cancel,
            ViewsSorter? sortBy = null,
            IPagingOptions? paging = null);

        /// <summary>
        /// pageSize defaults to the shared TableauServerConnectionOptions.DefaultPageSize constant.
        /// </summary>
        Task<IResult<IView[]>> ListAllPagesForSiteAsync(
            CancellationToken cancel,
            ViewsSorter? sortBy = null,
            int pageSize = TableauServerConnectionOptions.DefaultPageSize);
    }
}
