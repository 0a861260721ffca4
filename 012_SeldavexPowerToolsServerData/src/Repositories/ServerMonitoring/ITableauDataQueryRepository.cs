/*
 * Repository contract for data queries keyed by long. It has a bulk get-or-insert, deletes by
 * environment and by age, and a filtered, sorted, paged list for a time range.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface ITableauDataQueryRepository : IIdentifiableRepository<TableauDataQuery, long> {
        /// <summary>
        /// Takes a sequence of TableauDataQueryUpsert requests and returns the resulting entities
        /// as an array.
        /// </summary>
        Task<TableauDataQuery[]> GetOrInsertAsync(IEnumerable<TableauDataQueryUpsert> queries, CancellationToken cancel);

        Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancel);

        Task<int> BulkDeleteForRequestsOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress,
            int commandTimeoutSeconds, CancellationToken cancel);

        /// <summary>
        /// This list is synchronous. It takes nullable site, container, workbook and view ids
        /// alongside the connection type and paging, and excludeNullValues defaults to false.
        /// </summary>
        ISortableUnboundedPagedResults<ITableauDataQueryListItem, DataQueryGetByTimeRangeResult.SortableFields>
            GetByTimeRange(int environmentId, DateRange timeWindow, 
            TimeSpanRange avgDurationRange,
            long? tableauSiteId,
            long? tableauContainerId,
            long? tableauWorkbookId,
            long? tableauViewId,
            IDisplayableConnectionType connectionType,
            int pageNumber,
            int pageSize,
            SortByFieldRequest sortRequest,
            bool excludeNullValues = false);
    }
}
