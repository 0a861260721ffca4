using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Queries.Results;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// VizQL sessions of the monitored environments, keyed by a long id.
    /// </summary>
    public interface IVizQLSessionRepository : IIdentifiableRepository<VizQLSession, long>
    {
        VizQLSession GetByFullSessionId(int environmentId, string sessionId);

        Task<List<VizQLSession>> GetByBaseSessionIdAsync(int environmentId, string sessionIdContains,
            CancellationToken cancel, params Func<IQueryable<VizQLSession>, IQueryable<VizQLSession>>[] eagerLoading);

        Task<ISortableUnboundedPagedResults<IViewSessionListItem, IVizQLSessionSortableFields>> GetForListAsync(VizQLSessionListQuery.SearchOptions options,
            int pageNumber, int pageSize, SortByFieldRequest sortRequest, CancellationToken cancel);

        Task<ISortableUnboundedPagedResults<IViewSessionListItem, IVizQLSessionSortableFields>> GetForViewListAsync(int pageNumber, int pageSize,
            VizQLSessionListForViewQuery.SearchOptions options, SortByFieldRequest sortRequest, CancellationToken cancel);

        Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancellationToken);

        Task BulkDeleteByServerIdAsync(int serverId, CancellationToken cancellationToken);

        Task<VizQLSession[]> UpsertAndGetStubIdAsync(IEnumerable<VizQLSessionRepository.VizqlSessionUpsertStub> stubs, CancellationToken cancel);

        Task<VizQLSessionStatsBySessionIdResult> GetStatsBySessionIdAsync(long vizqlSessionId, CancellationToken cancel);

        Task<VizQLSessionStatsResult> GetStatsByWorkbookIdAsync(long tableauWorkbookId, CancellationToken cancel);

        Task<VizQLSessionStatsResult> GetStatsByViewIdAsync(long tableauViewId, CancellationToken cancel);

        Task<VizQLSessionRequestStatsByTableauViewQueryResult> GetRequestStatsGroupedByTableauViewAsync(long vizqlSessionId, int pageNumber, int pageSize,
            SortByFieldRequest sortRequest, CancellationToken cancel);

        Task<int> GetMaxTableauRequestIdCountAsync(long vizqlSessionId, CancellationToken cancel);
    }
}
