/*
 * Repository contract for data query executions keyed by long. It offers retention and per-server
 * deletes, a filtered paged list, gateway request assignment, lookups by query id or VizQL
 * session, and per-query statistics. The lookups accept eagerLoading functions that reshape the
 * IQueryable of executions.
 */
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
    public interface ITableauDataQueryExecutionRepository : IIdentifiableRepository<TableauDataQueryExecution, long>
    {
        Task<int> BulkDeleteForRequestsOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress, CancellationToken cancel);

        /// <summary>
        /// Filters by environment, time window and duration range. queryId, tableauSiteId and
        /// username are further filters, the first two nullable. Results come back in unbounded
        /// sortable pages chosen by pageNumber and pageSize.
        /// </summary>
        Task<ISortableUnboundedPagedResults<ITableauDataQueryExecutionListItem,
            TableauDataQueryExecutionListQuery.SortableFields>> GetByTimeRangeAsync(int environmentId,
                DateRange timeWindow,
                TimeSpanRange durationRange,
                int pageNumber,
                int pageSize,
                long? queryId,
                long? tableauSiteId,
                string username,
                SortByFieldRequest sortRequest,
                CancellationToken cancel);

        Task BulkDeleteByServerIdAsync(int serverId, CancellationToken cancellationToken);

        /// <summary>
        /// Takes an environment id and a sequence of GatewayRequest values and returns an int.
        /// </summary>
        Task<int> AssignGatewayRequestIdsAsync(int environmentId, IEnumerable<GatewayRequest> requests, CancellationToken cancel);

        Task UpdateAllGatewayRequestsAsync(CancellationToken cancellationToken);

        /// <summary>
        /// This lookup is synchronous, unlike its neighbours, yet still takes a cancellation token.
        /// The optional start and end times default to null.
        /// </summary>
        IList<TableauDataQueryExecution> GetByQueryId(long queryId, CancellationToken cancel,
            DateTime? startTime = null, DateTime? endTime = null,
            params global::System.Func<IQueryable<TableauDataQueryExecution>, IQueryable<TableauDataQueryExecution>>[] eagerLoading);

        /// <summary>
        /// Along with the session id, it takes a nullable viewId and a connection type.
        /// </summary>
        Task<IList<TableauDataQueryExecution>> GetByVizQLSessionIdAsync(long vizQLSessionId,
            long? viewId,
            IDisplayableConnectionType connectionType,
            CancellationToken cancel,
            params global::System.Func<IQueryable<TableauDataQueryExecution>,
            IQueryable<TableauDataQueryExecution>>[] eagerLoading);

        Task<DataQueryExecutionStatsQueryResult> GetStatsByQueryIdAsync(long dataQueryId, CancellationToken cancel);
   }
}
