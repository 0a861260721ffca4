/*
 * Declares the data-access contract for Tableau views. It adds to the generic
 * IIdentifiableRepository, keyed by long, a slow-view listing, a sortable listing, stub creation,
 * filter items, and reads and deletes per environment. Every async member takes a
 * CancellationToken, and the one synchronous member, GetFilterListItemsByView, does not.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using NewRelic.Api.Agent;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Queries;
using Seldavex.PowerTools.Server.Data.Queries.Postgres;
using Seldavex.PowerTools.Server.Data.Queries.Results;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.ScalarScaling;
using Microsoft.EntityFrameworkCore;


namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public interface ITableauViewRepository: IIdentifiableRepository<TableauView, long>
    {
        /// <summary>
        /// pageNumber and pageSize choose the page, and both the search filters and the sortable
        /// fields come from nested types of SlowViewListQuery.
        /// </summary>
        Task<ISortableUnboundedPagedResults<ISlowViewListItem, SlowViewListQuery.SortableFields>> GetSlowViewsAsync(SlowViewListQuery.SearchOptions options, int pageNumber, int pageSize, SortByFieldRequest sortRequest, CancellationToken cancel);
        Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancel);
        /// <summary>
        /// The stub is identified by the owning workbook id plus the view's content URL, and the
        /// call returns a StubUpsertResult.
        /// </summary>
        Task<StubUpsertResult> GetOrCreateStubIdAsync(long workbookId, string contentUrl, CancellationToken cancel);
        /// <summary>
        /// Here sortRequest is last and defaults to default(SortByFieldRequest), so callers may
        /// omit it, while in GetSlowViewsAsync it is required.
        /// </summary>
        Task<TableauViewListQueryResult> GetSortableViewListAsync(TableauViewListQuery.SearchOptions options, int page, int pageSize, CancellationToken cancel, SortByFieldRequest sortRequest = default);
        IList<FilterListItem> GetFilterListItemsByView(IEnumerable<long> viewIds);
        Task<List<TableauView>> GetAllByEnvironmentId(int envId, CancellationToken cancel);
    }
}
