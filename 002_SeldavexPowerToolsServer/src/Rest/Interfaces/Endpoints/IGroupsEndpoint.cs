/*
 * Lists groups one page at a time or all at once, with optional sorting. Unlike data sources,
 * groups take no filter.
 */
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.SortingFiltering;

namespace Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints
{
    public interface IGroupsEndpoint
    {
        Task<IPagedResult<IGroupListItem>> ListPageAsync(CancellationToken cancel, GroupsSorter sortBy = null, IPagingOptions paging = null);

        /// <summary>
        /// pageSize defaults to the connection options' DefaultPageSize when omitted.
        /// </summary>
        Task<IResult<IGroupListItem[]>> ListAllPagesAsync(CancellationToken cancel, GroupsSorter sortBy = null, int pageSize = TableauServerConnectionOptions.DefaultPageSize);
    }
}
