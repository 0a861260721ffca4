using System.Collections.Generic;
using System.Linq;
using System;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /// <summary>
    /// A common suite of properties that represents data using 
    /// in a common way across different backing tables in the
    /// database.
    /// </summary>
    public interface IIncidentListItem
    {
        /// <summary>
        /// Implementations are read from different backing tables, so each must map its own columns
        /// onto these members.
        /// </summary>
        long IncidentId { get; }
        /// <summary>
        /// The trigger text is reported as stored, with no format imposed by this contract.
        /// </summary>
        string Trigger { get; }
        string Description { get; }
        /// <summary>
        /// Type and Severity use the same enums that the repository filters take, so list items can
        /// be grouped with those filters.
        /// </summary>
        IncidentType Type { get; }
        IncidentSeverity Severity { get; }
        /// <summary>
        /// Timestamps are in UTC, as the names state; callers should convert only for display.
        /// </summary>
        DateTime StartTimestampUtc { get; }
        /// <summary>
        /// Null while the incident is still ongoing, which is also when Completed would be false.
        /// </summary>
        DateTime? EndTimestampUtc { get; }
        /// <summary>
        /// Duration is exposed separately from the timestamps, so an open incident can still report
        /// an elapsed time.
        /// </summary>
        TimeSpan Duration { get; }
        /// <summary>
        /// Completed is reported on its own rather than derived here, so callers should not assume
        /// it always matches EndTimestampUtc.
        /// </summary>
        bool Completed { get; }
        /// <summary>
        /// Only relevant to incidents raised by a failed extract refresh; other incident types may
        /// leave it empty.
        /// </summary>
        IExtractRefresh FailedExtractRefresh { get; }
    }

    /// <summary>
    /// Repository that supports sorting, paging, and sync operations on Incidents recorded.
    /// </summary>
    public interface IIncidentRepository : IIdentifiableRepository<Incident, long>
    {
        /// <summary>
        /// Gets count of incidents by server environment ID.
        /// </summary>
        /// <param name="environmentId">The environment identifier.</param>
        /// <param name="dateRange">Start and end dates to query against. 
        /// Format should be YYYY-mm-dd.</param>
        /// <returns>Count of incidents.</returns>
        int GetOpenByEnvironmentCount(int environmentId, DateRange dateRange);

        /// <summary>
        /// Gets the open by environment and severity count.
        /// </summary>
        /// <param name="environmentId">The environment identifier.</param>
        /// <param name="dateRange">Start and end dates to query against. 
        /// Format should be YYYY-mm-dd.</param>
        /// <param name="severity">The severity.</param>
        int GetOpenByEnvironmentAndSeverityCount(
            int environmentId, DateRange dateRange, IncidentSeverity severity);

        /// <summary>
        /// Gets series of incidents by server environment ID.
        /// </summary>
        /// <param name="environmentId">The environment identifier.</param>
        /// <param name="dateRange">Start and end dates to query against. 
        /// Format should be YYYY-mm-dd.</param>
        /// <param name="pageNumber">The page number.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="category">The category.</param>
        /// <param name="severity">The severity.</param>
        /// <param name="sortRequests">Context information to support sorting by any request field.</param>
        /// <param name="cancel">The cancellation token.</param>
        /// <param name="eagerLoading">The eager loading.</param>
        /// <returns>Collection of items.</returns>
        Task<ISortablePagedResults<Incident, IncidentRepository.IncidentListSortableFields>> GetOpenByEnvironmentAsync(
            int environmentId,
            DateRange dateRange,
            int pageNumber,
            int pageSize,
            IncidentCategory? category,
            IncidentSeverity? severity,
            IEnumerable<SortByFieldRequest> sortRequests,
            CancellationToken cancel,
            params Func<IQueryable<Incident>, IQueryable<Incident>>[] eagerLoading);

        /// <summary>
        /// Gets the latest ongoing incident by environment and type.
        /// </summary>
        /// <param name="environmentId">The environment identifier.</param>
        /// <param name="incidentType">Type of the incident.</param>
        /// <param name="eagerLoading">The eager loading.</param>
        Incident GetLatestOngoingByEnvironmentAndType(
            int environmentId, IncidentType incidentType,
            params Func<IQueryable<Incident>, IQueryable<Incident>>[] eagerLoading);

        /// <summary>
        /// Gets the latest ongoing incident by server and type.
        /// </summary>
        Incident GetLatestOngoingByServerAndType(
            int serverId, IncidentType incidentType,
            params Func<IQueryable<Incident>, IQueryable<Incident>>[] eagerLoading);

        /// <summary>
        /// Gets incidents associated with a given GatewayRequest
        /// </summary>
        Task<IList<IIncidentListItem>> GetByGatewayRequestAsync(long gatewayRequestId, CancellationToken cancel);

        /// <summary>
        /// Gets incidents associated with one of a collection of GatewayRequests
        /// </summary>
        Task<IList<IIncidentListItem>> GetByGatewayRequestsAsync(IEnumerable<long> gatewayRequestIds, CancellationToken cancel);

        /// <summary>
        /// Gets incidents associated with a given TableauBackgroundJob.
        /// </summary>
        /// <param name="job">The job.</param>
        /// <param name="cancel">The cancellation token.</param>
        Task<IList<IIncidentListItem>> GetByBackgroundJobAsync(TableauBackgroundJob job, CancellationToken cancel);

        /// <summary>
        /// Gets incidents associated with a given TableauBackgroundJob.
        /// </summary>
        /// <param name="jobId">The job identifier.</param>
        /// <param name="cancel">The cancellation token.</param>
        Task<IList<IIncidentListItem>> GetByBackgroundJobAsync(long jobId, CancellationToken cancel);

        /// <summary>
        /// Gets incidents associated with a given TableauDataQueryExecution
        /// </summary>
        Task<IList<IIncidentListItem>> GetByDataQueryExecutionAsync(long queryExecId, CancellationToken cancel);
        /// <summary>
        /// Gets incidents associated with a given data query, as opposed to a single execution of
        /// it, which GetByDataQueryExecutionAsync covers. The result is typed as list items, so
        /// rows from different incident tables share one shape.
        /// </summary>
        Task<IList<IIncidentListItem>> GetByDataQueryAsync(long queryId, CancellationToken cancel);

        /// <summary>
        /// Gets incidents associated with a given VizQLSession
        /// </summary>
        Task<IList<IIncidentListItem>> GetByVizQLSessionAsync(long vizqlSessionId, CancellationToken cancel);

        /// <summary>
        /// Gets incidents associated with a given TableauWorkbook
        /// </summary>
        Task<IList<IIncidentListItem>> GetByWorkbookAsync(long workbookId, DateRange? dateRange, CancellationToken cancel);

        /// <summary>
        /// Gets incidents associated with a given TableauView
        /// </summary>
        Task<IList<IIncidentListItem>> GetByViewAsync(long viewId, DateRange? dateRange, CancellationToken cancel);

        /// <summary>
        /// Gets incidents associated with a given HyperQueryExecution
        /// </summary>
        Task<IList<IIncidentListItem>> GetByHyperQueryExecutionAsync(Guid hyperQueryExecutionId, CancellationToken cancel);

        /// <summary>
        /// Gets incidents associated with a given ProcessStatusHistory
        /// </summary>
        Task<IList<IIncidentListItem>> GetByProcessStatusHistoryAsync(Guid processStatusHistoryId, CancellationToken cancel);

        /// <summary>
        /// Bulk delete Incidents older than the given date
        /// </summary>
        Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress,
            int commandTimeoutSeconds, CancellationToken cancel);

        /// <summary>
        /// Bulk delete Incidents with the given server Id
        /// </summary>
        Task BulkDeleteByServerIdAsync(int serverId, CancellationToken cancel);

        /// <summary>
        /// Bulk delete Incidents with the given environmentId
        /// </summary>
        Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancel);
    }
}
