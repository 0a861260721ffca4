/*
 * Repository contract for background jobs keyed by long. It covers retention and per-server
 * deletes, chart and paged list queries, per-type statistics, upserts from stubs, and update steps
 * for an environment or a set of job ids. Each member declared here returns a Task and takes a
 * cancellation token.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface ITableauBackgroundJobRepository : IIdentifiableRepository<TableauBackgroundJob, long> {
        /// <summary>
        /// Returns an int count and reports progress through
        /// IProgress&lt;ResultCountCommandProgress&gt;, with a command timeout in seconds set by
        /// the caller.
        /// </summary>
        Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress,
            int commandTimeoutSeconds, CancellationToken cancel);

        Task<ConcurrentBackgroundJobChartDataQueryResult> GetConcurrentJobChartDataAsync(int environmentId, 
            ChartDateRange timeWindow, IEnumerable<TimeSpanRange> histogramRanges, CancellationToken cancel);

        /// <summary>
        /// Results are unbounded pages sortable by BackgroundJobListQuery.SortableFields.
        /// pageNumber and pageSize pick the page, and sortRequest sets the order.
        /// </summary>
        Task<ISortableUnboundedPagedResults<IBackgroundJobListItem,
            BackgroundJobListQuery.SortableFields>> GetByTimeRangeAsync(
                BackgroundJobListQuery.SearchOptions options,
                int pageNumber,
                int pageSize,
                SortByFieldRequest sortRequest,
                CancellationToken cancel);
        Task BulkDeleteByServerIdAsync(int serverId, CancellationToken cancellationToken);
        /// <summary>
        /// The extract refresh entity type and id are nullable, so a caller can ask for statistics
        /// on a job type without naming an entity.
        /// </summary>
        Task<BackgroundJobStatsByTypeQuery.Result> GetStatsByJobTypeAsync(int environmentId, TableauBackgroundJobType jobType, 
            ExtractRefreshEntityType? extractRefreshEntityType, 
            long? extractRefreshEntityId,
            CancellationToken cancel);
        Task<TableauBackgroundJob[]> UpsertDetachedAsync(IEnumerable<TableauBackgroundJobUpsertStub> upsertRequests, CancellationToken cancel);

        Task UpdateUnconfirmedJobTaskAndScheduleHistoryAsync(int environmentId, CancellationToken cancel);
        /// <summary>
        /// Takes job ids as an ImmutableArray&lt;long&gt; and returns a long array.
        /// </summary>
        Task<long[]> UpdateReadyForAnalysisJobs(ImmutableArray<long> jobIds, CancellationToken cancel);

        /// <summary>
        /// Receives a list of TableauJobIdToLuidMapItem values for one environment.
        /// </summary>
        Task LoadTableauJobLuidMapAsync(int environmentId,
            IList<TableauJobIdToLuidMapItem> items,
            CancellationToken cancel);
    }
}
