/*
 * Reads and deletes Incident rows, with two query styles. The LINQ methods start from the base
 * class's BuildQuery, which takes optional eager-loading transforms, and then add environment or
 * server filters. A shared private open-incident filter feeds the counts and the paged, sortable
 * list. The GetBy…Async lookups each build an IncidentListQuery with one filter set, run it
 * through ExecuteQueryAsync and return its Results. The bulk deletes build SQL text through
 * QueryHelper's BatchDelete with quoted identifiers and bound parameters, then rerun the command
 * until a pass deletes zero rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using NewRelic.Api.Agent;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class IncidentRepository : ManualQueryDbContextRepository<Incident, long>, IIncidentRepository
    {
        public IncidentRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper) : base(args, queryHelper)
        {

        }

        /// <summary>
        /// The Count call runs the shared open-in-range filter as a single count query, without
        /// loading any incidents.
        /// </summary>
        public int GetOpenByEnvironmentCount(
            int environmentId, 
            DateRange dateRange)
        {
            return GetOpenByEnvironment(environmentId, dateRange).Count();
        }

        /// <summary>
        /// Uses the same open-in-range filter as the plain count, and only adds an equality test on
        /// severity.
        /// </summary>
        public int GetOpenByEnvironmentAndSeverityCount(
            int environmentId,
            DateRange dateRange,
            IncidentSeverity severity)
        {
            return GetOpenByEnvironment(environmentId, dateRange)
                .Count(i => i.Severity == severity);
        }

        /// <summary>
        /// Sortable columns for the incident list. StartTimestampUtc is the only field created
        /// active, sorting descending, so an unsorted list shows the newest incidents first.
        /// </summary>
        public sealed class IncidentListSortableFields : SortableFieldCollection
        {
            public ISortableField<Incident> Severity { get; } = new SortableField<Incident, IncidentSeverity>(Incident.SeveritySorter);
            public ISortableField<Incident> Id { get; } = new SortableField<Incident, long>(Incident.IdSorter);
            public ISortableField<Incident> StartTimestampUtc { get; } = new SortableField<Incident, DateTime>(
                Incident.StartTimestampUtcSorter,
                isActive: true,
                direction: ListSortDirection.Descending);

            public ISortableField<Incident> Duration { get; } = new SortableField<Incident, TimeSpan?>(Incident.DurationSorter);
            public ISortableField<Incident> Type { get; } = new SortableField<Incident, IncidentType>(Incident.TypeSorter);
            public ISortableField<Incident> Completed { get; } = new SortableField<Incident, bool>(Incident.CompletedSorter);

            /// <summary>
            /// StartTimestampUtc is handed to the base collection as its secondary field, so rows
            /// that tie on the chosen column are still ordered by start time.
            /// </summary>
            protected override ISortableField GetSecondaryField()
            {
                return StartTimestampUtc;
            }

            /// <summary>
            /// Yields all six properties, so a field missing from this list is not offered to the
            /// base collection.
            /// </summary>
            protected override IEnumerable<ISortableField> GetAllFields()
            {
                yield return Severity;
                yield return Id;
                yield return StartTimestampUtc;
                yield return Duration;
                yield return Type;
                yield return Completed;
            }
        }

        /// <summary>
        /// Applies the filters in order: first open-in-range with eager loading, then the optional
        /// category, then the optional severity. Sort requests are applied one by one, in the order
        /// given, before the query is paged.
        /// </summary>
        public async Task<ISortablePagedResults<Incident, IncidentListSortableFields>> GetOpenByEnvironmentAsync(
            int environmentId, 
            DateRange dateRange,
            int pageNumber, 
            int pageSize,
            IncidentCategory? category,
            IncidentSeverity? severity,
            IEnumerable<SortByFieldRequest> sortRequests,
            CancellationToken cancel,
            params Func<IQueryable<Incident>, IQueryable<Incident>>[] eagerLoading)
        {
            var query = GetOpenByEnvironment(environmentId, dateRange, eagerLoading);

            if (category != null)
            {
                // A category expands to a set of incident types, so an incident matches when its
                // type is any member of that set.
                var types = category.GetIncidentTypes();
                query = query.Where(x => types.Contains(x.Type));
            }
            if (severity != null)
            {
                query = query.Where(x => x.Severity == severity);
            }
            // A fresh collection on each call keeps one caller's sort requests from leaking into
            // another call.
            var sortableFields = new IncidentListSortableFields();
            foreach (var request in sortRequests)
            {
                sortableFields.ApplySortRequest(request);
            }
            return await query.ToPagedResultsAsync(pageNumber, pageSize, sortableFields, cancel);

        }

        /// <summary>
        /// An incident counts as open when it was not closed by EndDate, either because
        /// ClosedTimestampUtc is null or because it is later than EndDate. It must also touch the
        /// range in one of three ways: it spans StartDate, it has no end, or it starts inside the
        /// range. Example with range 1st–7th: started 30th and ended 2nd passes the first branch;
        /// started 3rd and ended 4th passes the third; started 20th and ended 25th fails all three.
        /// </summary>
        private IQueryable<Incident> GetOpenByEnvironment(
            int environmentId,
            DateRange dateRange,
            params Func<IQueryable<Incident>, IQueryable<Incident>>[] eagerLoading)
        {
            // Puts both range bounds in UTC kind before they are compared with the *Utc columns.
            dateRange = dateRange.EnsureUtcKind();
            return GetByEnvironmentQuery(environmentId, eagerLoading)
                .Where(x => x.ClosedTimestampUtc == null || x.ClosedTimestampUtc > dateRange.EndDate)
                .Where(x => (x.StartTimestampUtc <= dateRange.StartDate && x.EndTimestampUtc >= dateRange.StartDate) 
                    || x.EndTimestampUtc == null 
                    || (x.StartTimestampUtc >= dateRange.StartDate && x.StartTimestampUtc <= dateRange.EndDate));
        }


        /// <summary>
        /// Only incidents with no EndTimestampUtc count as ongoing. Sorting by start, newest first,
        /// makes FirstOrDefault pick the most recent one, and it returns null when none match.
        /// </summary>
        public Incident GetLatestOngoingByEnvironmentAndType(int environmentId,
            IncidentType incidentType,
            params Func<IQueryable<Incident>, IQueryable<Incident>>[] eagerLoading)
        {
            var query = GetByEnvironmentQuery(environmentId, eagerLoading)
                .Where(x => x.EndTimestampUtc == null)
                .Where(x => x.Type == incidentType)
                .OrderByDescending(x => x.StartTimestampUtc);

            return query.FirstOrDefault();
        }

        /// <summary>
        /// Every environment-scoped LINQ query starts here, so the eager-loading transforms run
        /// before the environment filter.
        /// </summary>
        private IQueryable<Incident> GetByEnvironmentQuery(
            int environmentId, params Func<IQueryable<Incident>,
            IQueryable<Incident>>[] eagerLoading) => BuildQuery(eagerLoading)
                .Where(x => x.ServerEnvironmentId == environmentId);

        /// <summary>
        /// Same selection as the environment version, but keyed on ServerId with no environment
        /// filter.
        /// </summary>
        public Incident GetLatestOngoingByServerAndType(int serverId, IncidentType incidentType,
            params Func<IQueryable<Incident>, IQueryable<Incident>>[] eagerLoading)
        {
            var query = BuildQuery(eagerLoading)
                .Where(x => x.ServerId == serverId && x.EndTimestampUtc == null)
                .Where(x => x.Type == incidentType)
                .OrderByDescending(x => x.StartTimestampUtc);

            return query.FirstOrDefault();
        }

        /// <summary>
        /// Wraps the single id in an array so that it shares the batch lookup path.
        /// </summary>
        public Task<IList<IIncidentListItem>> GetByGatewayRequestAsync(long gatewayRequestId, CancellationToken cancel)
        {
            return GetByGatewayRequestsAsync(new[] {gatewayRequestId}, cancel);
        }

        /// <summary>
        /// Every supplied id is added to the query's GatewayRequestIds, so one query returns the
        /// incidents for all of them.
        /// </summary>
        public async Task<IList<IIncidentListItem>> GetByGatewayRequestsAsync(IEnumerable<long> gatewayRequestIds, CancellationToken cancel)
        {
            var query = new IncidentListQuery(QueryHelper);
            query.GatewayRequestIds.AddRange(gatewayRequestIds);
            return (await ExecuteQueryAsync(query, cancel)).Results;
        }

        public async Task<IList<IIncidentListItem>> GetByBackgroundJobAsync(
            TableauBackgroundJob job,
            CancellationToken cancel)
        {
            // The null check comes first, because job.Id would otherwise throw a less descriptive
            // exception.
            Guard.AgainstNull(job, nameof(job));
            return await GetByBackgroundJobAsync(job.Id, cancel);
        }

        /// <summary>
        /// This lookup and the ones below each set exactly one filter property on a new
        /// IncidentListQuery and return only its Results.
        /// </summary>
        public async Task<IList<IIncidentListItem>> GetByBackgroundJobAsync(long jobId, CancellationToken cancel)
        {
            var query = new IncidentListQuery(QueryHelper);
            query.BackgroundJobId = jobId;
            return (await ExecuteQueryAsync(query, cancel)).Results;
        }

        public async Task<IList<IIncidentListItem>> GetByDataQueryExecutionAsync(long queryExecId, CancellationToken cancel)
        {
            var query = new IncidentListQuery(QueryHelper);
            query.DataQueryExecutionId = queryExecId;
            return (await ExecuteQueryAsync(query, cancel)).Results;
        }

        public async Task<IList<IIncidentListItem>> GetByDataQueryAsync(long queryId, CancellationToken cancel)
        {
            var query = new IncidentListQuery(QueryHelper);
            query.DataQueryId = queryId;
            return (await ExecuteQueryAsync(query, cancel)).Results;
        }

        public async Task<IList<IIncidentListItem>> GetByVizQLSessionAsync(long vizqlSessionId, CancellationToken cancel)
        {
            var query = new IncidentListQuery(QueryHelper);
            query.VizQLSessionId = vizqlSessionId;
            return (await ExecuteQueryAsync(query, cancel)).Results;
        }

        /// <summary>
        /// The nullable date range is passed through as given, alongside the workbook filter.
        /// </summary>
        public async Task<IList<IIncidentListItem>> GetByWorkbookAsync(long workbookId, DateRange? dateRange, CancellationToken cancel)
        {
            var query = new IncidentListQuery(QueryHelper);
            query.WorkbookId = workbookId;
            query.DateRange = dateRange;
            return (await ExecuteQueryAsync(query, cancel)).Results;
        }

        /// <summary>
        /// Like the workbook lookup, but filtered on the view id.
        /// </summary>
        public async Task<IList<IIncidentListItem>> GetByViewAsync(long viewId, DateRange? dateRange, CancellationToken cancel)
        {
            var query = new IncidentListQuery(QueryHelper);
            query.ViewId = viewId;
            query.DateRange = dateRange;
            return (await ExecuteQueryAsync(query, cancel)).Results;
        }

        public async Task<IList<IIncidentListItem>> GetByHyperQueryExecutionAsync(Guid hyperQueryExecutionId, CancellationToken cancel)
        {
            var query = new IncidentListQuery(QueryHelper);
            query.HyperQueryExecutionId = hyperQueryExecutionId;
            return (await ExecuteQueryAsync(query, cancel)).Results;
        }

        public async Task<IList<IIncidentListItem>> GetByProcessStatusHistoryAsync(Guid processStatusHistoryId, CancellationToken cancel)
        {
            var query = new IncidentListQuery(QueryHelper);
            query.TableauProcessStatusHistoryId = processStatusHistoryId;
            return (await ExecuteQueryAsync(query, cancel)).Results;
        }

        /// <summary>
        /// Deletes only incidents that have ended, with EndTimestampUtc strictly before olderThan;
        /// rows with a null end are kept. Rows are removed in batches of 10000 keyed on Id,
        /// repeating until a batch deletes nothing, and progress is reported through the helper.
        /// </summary>
        [Trace]
        public async Task<int> BulkDeleteOlderThanAsync(DateTime olderThan,
            IProgress<ResultCountCommandProgress> progress,
            int commandTimeoutSeconds,
            CancellationToken cancel)
        {
            var qh = QueryHelper;
            using (var cmd = CreateBulkCommand())
            {
                // The timeout comes from the caller. The two other bulk deletes never set one.
                cmd.CommandTimeout = commandTimeoutSeconds;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = qh.BatchDelete(
                    "Incident",
                    10000,
                    $@"
WHERE {qh.QuoteColumn("EndTimestampUtc")} IS NOT NULL
  AND {qh.QuoteColumn("EndTimestampUtc")} < @limitTimestamp
",
                    "Id");
                // The cutoff is bound as a parameter; only quoted identifiers are interpolated
                // into the SQL text.
                cmd.AddParameter("limitTimestamp", olderThan);

                return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, progress, cancel);
            }
        }

        /// <summary>
        /// Deletes incidents related to server and all its processes
        /// </summary>
        [Trace]
        public async Task BulkDeleteByServerIdAsync(int serverId, CancellationToken cancel)
        {
            var qh = QueryHelper;

            using (var cmd = CreateBulkCommand())
            {
                cmd.CommandType = CommandType.Text;
                // Matches incidents tied directly to the server, plus those tied to any
                // TableauProcess whose ServerId is that server. Batches hold 1000 rows.
                cmd.CommandText = qh.BatchDelete(
                    "Incident",
                    1000, $@"
WHERE {qh.QuoteColumn("ServerId")} = @serverId
OR {qh.QuoteColumn("TableauProcessId")} IN (
    SELECT {qh.QuoteColumn("Id")}
    FROM {qh.QuoteTable("TableauProcess")}
    WHERE {qh.QuoteColumn("ServerId")} = @serverId
)
",
                    "Id");
                // One parameter serves both places where @serverId appears in the text.
                cmd.AddParameter("serverId", serverId);
                await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancel);
            }
        }

        /// <summary>
        /// Deletes incidents related to the entire environment and all its servers and processes
        /// </summary>
        [Trace]
        public async Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancel)
        {
            var qh = QueryHelper;

            using (var cmd = CreateBulkCommand())
            {
                cmd.CommandType = CommandType.Text;
                // Three alternatives cover incidents tied to the environment itself, to any server
                // in it, and to any process on those servers. The last is found by joining
                // TableauProcess to Server on ServerId.
                cmd.CommandText = qh.BatchDelete(
                    "Incident",
                    1000, $@"
WHERE {qh.QuoteColumn("ServerEnvironmentId")} = @environmentId
OR {qh.QuoteColumn("ServerId")} IN (
    SELECT {qh.QuoteColumn("Id")}
    FROM {qh.QuoteTable("Server")}
    WHERE {qh.QuoteColumn("ServerEnvironmentId")} = @environmentId
)
OR {qh.QuoteColumn("TableauProcessId")} IN (
    SELECT {qh.QuoteColumnWithPrefix("p", "Id")}
    FROM {qh.QuoteTable("TableauProcess")} p
    INNER JOIN {qh.QuoteTable("Server")} s ON {qh.QuoteColumnWithPrefix("s", "Id")} = {qh.QuoteColumnWithPrefix("p", "ServerId")}
    WHERE {qh.QuoteColumnWithPrefix("s", "ServerEnvironmentId")} = @environmentId
)
",
                    "Id");
                cmd.AddParameter("environmentId", environmentId);
                // Unlike the age-based delete, this one reports no progress and returns no count.
                await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancel);
            }
        }
    }
}
