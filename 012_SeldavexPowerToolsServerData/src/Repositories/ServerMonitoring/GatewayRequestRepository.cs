/*
 * Stores and reads gateway request rows for server monitoring. It covers lookups by environment
 * and Tableau request id, batched deletes by server or by age, chart, list, stats and duplicate
 * queries, and bulk insert and upsert. Entity lookups start from BuildQuery with optional eager
 * loading, let the database narrow the rows, and then finish any matching or grouping in memory.
 * Chart, list, stats and count reads build a query object over QueryHelper and run it through
 * ExecuteQueryAsync. Deletes run a batched DELETE command repeatedly until a pass removes no rows,
 * while inserts and upserts go to the injected inserter and query factory.
 */
namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Microsoft.EntityFrameworkCore;
    using NewRelic.Api.Agent;
    using Seldavex.PowerTools.Data;
    using Seldavex.PowerTools.Data.EntityFramework;
    using Seldavex.PowerTools.Server.Common;
    using Seldavex.PowerTools.Server.Common.Models;
    using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
    using Seldavex.PowerTools.Server.Data.Queries;
    using Seldavex.PowerTools.Server.Data.Queries.Postgres;

    /// <summary>
    /// Repository for GatewayRequest entities keyed by long; the QueryHelper handed to the base
    /// constructor is what quotes names and builds the batched SQL below.
    /// </summary>
    public class GatewayRequestRepository : ManualQueryDbContextRepository<GatewayRequest, long>, IGatewayRequestRepository
    {
        /// <summary>
        /// Runs the concurrent-user chart query and the detached upsert.
        /// </summary>
        private readonly IQueryFactory _queryFactory;
        /// <summary>
        /// Passed only into the session detail query, which needs it to classify VizQL request
        /// types.
        /// </summary>
        private readonly IVizQLRequestTypeParser _vizQLRequestTypeParser;
        /// <summary>
        /// Used only by InsertAsync, with environment id and Tableau request id as the key
        /// selectors.
        /// </summary>
        private readonly ICopyInserter<GatewayRequest> _inserter;

        public GatewayRequestRepository(IDbContextRepositoryArgs args,
                                        IQueryHelper queryHelper,
                                        IQueryFactory queryFactory,
                                        IVizQLRequestTypeParser vizQLRequestTypeParser,
                                        ICopyInserter<GatewayRequest> inserter) : base(args, queryHelper)
        {
            _queryFactory = queryFactory;
            _vizQLRequestTypeParser = vizQLRequestTypeParser;
            _inserter = inserter;
        }

        /// <summary>
        /// Finds rows that belong to the environment, have a VizQL session, and fuzzily match at
        /// least one of the given requests, with each row's VizQLSession loaded.
        /// </summary>
        public IList<GatewayRequest> GetGroupedByEnvironmentAndRequests(int environmentId,
                                                                        IEnumerable<ITableauRequestId> requests,
                                                                        params Func<IQueryable<GatewayRequest>, IQueryable<GatewayRequest>>[] eagerLoading)
        {
            // Duplicate ids are dropped so the IN list sent to the database stays short; requests
            // itself is enumerated again for the min, the max and the per-row matching below.
            var requestIds = requests
                             .Select(x => x.TableauRequestId)
                             .Distinct()
                             .ToList();

            // With no ids there is nothing to match, and returning here also stops Min and Max
            // from running over an empty sequence.
            if (requestIds.Count < 1)
            {
                return new List<GatewayRequest>();
            }

            // The earliest and latest timestamps bound StartTimestampUtc in the database filter.
            // For example, requests at 10:00 and 10:05 keep only rows starting from 10:00 through
            // 10:05 inclusive.
            var minTs = requests.Min(x => x.TimestampUtc);
            var maxTs = requests.Max(x => x.TimestampUtc);

            // Everything before AsEnumerable is translated to SQL. After it, FuzzyEquals runs in
            // memory for each fetched row against every given request, so the cost grows with rows
            // times requests.
            return BuildQuery(eagerLoading)
                   .Where(r => r.VizQLSessionId != null
                               && r.EnvironmentId == environmentId
                               && requestIds.Contains(r.TableauRequestId)
                               && minTs <= r.StartTimestampUtc && r.StartTimestampUtc <= maxTs)
                   .Include(r => r.VizQLSession)
                   .AsEnumerable()
                   .Where(gr => requests.Any(ur => gr.FuzzyEquals(ur)))
                   .ToList();
        }

        /// <summary>
        /// Maps each requested Tableau request id to its latest-starting row in the environment;
        /// ids with no row are absent from the result.
        /// </summary>
        public Dictionary<string, GatewayRequest> GetByEnvironmentAndTableauRequestIds(int environmentId,
                                                                                       string[] requestIds)
        {
            // environmentId must be positive or the guard rejects it.
            Guard.AgainstNumbersLessThanOrEqualToZero(environmentId, nameof(environmentId));
            // A null or empty id array returns an empty dictionary without querying.
            if (requestIds.IsNullOrEmpty())
            {
                return new Dictionary<string, GatewayRequest>();
            }

            // When an id has several rows, the one with the greatest StartTimestampUtc wins. For
            // example, rows for the same id starting 09:00 and 09:30 leave the 09:30 row in the
            // dictionary.
            return BuildQuery()
                   .Where(r => r.EnvironmentId == environmentId && requestIds.Contains(r.TableauRequestId))
                   .AsEnumerable()
                   .Where(x => x.TableauRequestId != null)
                   .GroupBy(x => x.TableauRequestId ?? string.Empty)
                   .ToDictionary(x => x.Key, x => x.OrderByDescending(y => y.StartTimestampUtc).First());
        }

        /// <summary>
        /// Deletes every gateway request tied to a server, either through its Tableau process or
        /// through a VizQL session in that server's session hierarchy, inside one read-committed
        /// transaction.
        /// </summary>
        [Trace]
        public async Task BulkDeleteByServerIdAsync(int serverId, CancellationToken cancellationToken)
        {
            // Local alias for the quoting and batching helper used to assemble the SQL.
            var helper = this.QueryHelper;

            using (var t = Session.BeginTransaction(IsolationLevel.ReadCommitted))
            {
                // Filled by the first command with the temp table's name, which the delete SQL
                // refers to, so the temp table must be created first.
                string hierarchyTable;
                using (var cmd = CreateBulkCommand(t))
                {
                    cmd.CommandType = CommandType.Text;
                    // The helper returns the SQL that creates the temp table and reports that
                    // table's name through the out parameter.
                    cmd.CommandText = helper.TempTableWithVizQLSessionIdHierarchyByServerId(serverId, out hierarchyTable);
                    cmd.ExecuteNonQuery();
                }

                using (var cmd = CreateBulkCommand(t))
                {
                    cmd.CommandType = CommandType.Text;
                    // Only the join and WHERE tail is written here; BatchDelete wraps it around
                    // the GatewayRequest table aliased r and keys the batches on Id. A row goes if
                    // its process is on the server or its session id is in the temp table.
                    var sql = $@"
                LEFT JOIN {helper.QuoteTable("TableauProcess")} tp on {helper.QuoteColumnWithPrefix("tp", "Id")} = {helper.QuoteColumnWithPrefix("r", "TableauProcessId")}
                WHERE {helper.QuoteColumnWithPrefix("tp", "ServerId")} = @serverId
                   OR {helper.QuoteColumnWithPrefix("r", "VizQLSessionId")} IN (
                       SELECT {helper.QuoteColumnWithPrefix(hierarchyTable, "Id")}
                       FROM {helper.QuoteTable(hierarchyTable)}
                   )
                ";
                    // Each execution removes at most 1000 rows.
                    var batchedSql = helper.BatchDelete("GatewayRequest", 1000, sql, "Id", "r");

                    cmd.CommandText = batchedSql;

                    // serverId is bound as a parameter here, while the temp-table SQL above got it
                    // from the helper.
                    cmd.AddParameter("serverId", serverId);

                    // Re-runs the same batch until it reports zero deleted rows, so the whole
                    // matching set is removed in chunks.
                    await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancellationToken);
                }

                // Commits once, after the temp table and every delete batch have run on this
                // transaction.
                t.Commit();
            }
        }

        /// <summary>
        /// Purges rows with no VizQL session whose end or insert timestamp is before olderThan, in
        /// batches of 10000, and returns the count reported by the repeated execution.
        /// </summary>
        [Trace]
        public async Task<int> BulkDeleteOlderThanAsync(DateTime olderThan,
                                                        IProgress<ResultCountCommandProgress> progress,
                                                        int commandTimeoutSeconds,
                                                        CancellationToken cancellationToken)
        {
            var helper = this.QueryHelper;

            // The command gets no explicit transaction, unlike the server-scoped delete.
            using (var cmd = CreateBulkCommand())
            {
                // The caller's timeout replaces the command default so large batches are not cut
                // off early.
                cmd.CommandTimeout = commandTimeoutSeconds;

                // Either old timestamp is enough. For example, a row that ended last week but was
                // inserted today still qualifies if last week is before the cutoff. Rows linked to
                // a session never match.
                var whereClause =
                    $@"
WHERE {helper.QuoteColumn("VizQLSessionId")} IS NULL
AND ({helper.QuoteColumn("EndTimestampUtc")} < @olderThan OR {helper.QuoteColumn("InsertedAtTimestampUtc")} < @olderThan)
";

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = helper.BatchDelete("GatewayRequest", 10000, whereClause);
                cmd.AddParameter("olderThan", olderThan);

                // Progress is reported through the caller's IProgress while the batches repeat.
                return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, progress, cancellationToken);
            }
        }

        /// <summary>
        /// View-load chart data for a whole environment, optionally narrowed to one site, counting
        /// only view requests of type Load or above.
        /// </summary>
        public async Task<GatewayRequestChartDataQueryResult> GetViewLoadChartDataByEnvironmentAsync(int environmentId,
                                                                                                     ChartDateRange timeWindow,
                                                                                                     IEnumerable<TimeSpanRange> histogramRanges,
                                                                                                     IEnumerable<TimeSpan> incidentThresholds,
                                                                                                     long? tableauSiteId,
                                                                                                     CancellationToken cancel)
        {
            // Both collections feed the histogram buckets and incident counts, so null is rejected
            // before the query is built.
            Guard.AgainstNull(histogramRanges, nameof(histogramRanges));
            Guard.AgainstNull(incidentThresholds, nameof(incidentThresholds));

            var query = new GatewayRequestChartDataQuery(this.QueryHelper,
                                                         environmentId,
                                                         timeWindow,
                                                         histogramRanges,
                                                         incidentThresholds,
                                                         GatewayRequestType.ViewLoad)
            {
                MinViewRequestType = ViewRequestType.Load,
                TableauSiteId = tableauSiteId,
            };

            return await ExecuteQueryAsync(query, cancel);
        }

        /// <summary>
        /// Same view-load chart as the environment version but scoped to one workbook, with no site
        /// filter.
        /// </summary>
        public async Task<GatewayRequestChartDataQueryResult> GetViewLoadChartDataByTableauWorkbookAsync(int environmentId,
                                                                                                         long tableauWorkbookId,
                                                                                                         ChartDateRange timeWindow,
                                                                                                         IEnumerable<TimeSpanRange> histogramRanges,
                                                                                                         IEnumerable<TimeSpan> incidentThresholds,
                                                                                                         CancellationToken cancel)
        {
            Guard.AgainstNull(histogramRanges, nameof(histogramRanges));
            Guard.AgainstNull(incidentThresholds, nameof(incidentThresholds));

            var query = new GatewayRequestChartDataQuery(this.QueryHelper,
                                                         environmentId,
                                                         timeWindow,
                                                         histogramRanges,
                                                         incidentThresholds,
                                                         GatewayRequestType.ViewLoad)
            {
                TableauWorkbookId = tableauWorkbookId,
                MinViewRequestType = ViewRequestType.Load
            };

            return await ExecuteQueryAsync(query, cancel);
        }

        /// <summary>
        /// Same view-load chart scoped to a single view.
        /// </summary>
        public async Task<GatewayRequestChartDataQueryResult> GetViewLoadChartDataByTableauViewAsync(int environmentId,
                                                                                                     long tableauViewId,
                                                                                                     ChartDateRange timeWindow,
                                                                                                     IEnumerable<TimeSpanRange> histogramRanges,
                                                                                                     IEnumerable<TimeSpan> incidentThresholds,
                                                                                                     CancellationToken cancel)
        {
            Guard.AgainstNull(histogramRanges, nameof(histogramRanges));
            Guard.AgainstNull(incidentThresholds, nameof(incidentThresholds));

            var query = new GatewayRequestChartDataQuery(this.QueryHelper,
                                                         environmentId,
                                                         timeWindow,
                                                         histogramRanges,
                                                         incidentThresholds,
                                                         GatewayRequestType.ViewLoad)
            {
                TableauViewId = tableauViewId,
                MinViewRequestType = ViewRequestType.Load
            };

            return await ExecuteQueryAsync(query, cancel);
        }

        /// <summary>
        /// Chart data for external requests; unlike the view-load charts, no minimum view request
        /// type is set.
        /// </summary>
        public async Task<GatewayRequestChartDataQueryResult> GetExternalRequestChartDataAsync(int environmentId,
                                                                                               ChartDateRange timeWindow,
                                                                                               IEnumerable<TimeSpanRange> histogramRanges,
                                                                                               IEnumerable<TimeSpan> incidentThresholds,
                                                                                               long? tableauSiteId,
                                                                                               CancellationToken cancel)
        {
            Guard.AgainstNull(histogramRanges, nameof(histogramRanges));
            Guard.AgainstNull(incidentThresholds, nameof(incidentThresholds));

            var query = new GatewayRequestChartDataQuery(this.QueryHelper,
                                                         environmentId,
                                                         timeWindow,
                                                         histogramRanges,
                                                         incidentThresholds,
                                                         GatewayRequestType.External)
            {
                TableauSiteId = tableauSiteId
            };

            return await ExecuteQueryAsync(query, cancel);
        }

        /// <summary>
        /// Goes through the query factory rather than ExecuteQueryAsync and hands back its task
        /// without awaiting.
        /// </summary>
        public Task<ITimeSeriesTickCollection> GetConcurrentTableauUserCountsAsync(int environmentId,
                                                                                   ChartDateRange timeWindow,
                                                                                   CancellationToken cancel)
        {
            return this._queryFactory.ConcurrentUsersChartData(environmentId, timeWindow)
                                     .RunAsync(cancel);
        }

        /// <summary>
        /// Runs the paged, sortable view-load list and returns only the page results, not the rest
        /// of the query result.
        /// </summary>
        public async Task<ISortableUnboundedPagedResults<IViewLoadListItem, ViewLoadListQuery.SortableFields>> GetViewLoadsByTimeRangeAsync(ViewLoadListQuery.SearchOptions options,
                                                                                                                                            int pageNumber,
                                                                                                                                            int pageSize,
                                                                                                                                            SortByFieldRequest sortRequest,
                                                                                                                                            CancellationToken cancel)
        {
            var query = new ViewLoadListQuery(this.QueryHelper, options, pageNumber, pageSize, sortRequest);
            var result = await ExecuteQueryAsync(query, cancel);
            return result.Results;
        }

        /// <summary>
        /// Request rows for one VizQL session, optionally limited to a view, paged and sortable; a
        /// default sortRequest leaves sorting to the query.
        /// </summary>
        public async Task<SessionDetailRequestInfoQueryResult> GetRequestInfoByVizQLSessionAsync(long vizQLSessionEntityId,
                                                                                                 long? viewId,
                                                                                                 int page,
                                                                                                 int pageSize,
                                                                                                 CancellationToken cancel,
                                                                                                 SortByFieldRequest sortRequest = default)
        {
            var query = new SessionDetailRequestInfoQuery(this.QueryHelper, this._vizQLRequestTypeParser, vizQLSessionEntityId, viewId, page, pageSize, sortRequest);
            return await this.ExecuteQueryAsync(query, cancel);
        }

        /// <summary>
        /// Statistics for one gateway request; returns null when the query yields no result.
        /// </summary>
        public async Task<IRequestStats> GetStatsByIdAsync(long gatewayRequestId, CancellationToken cancel)
        {
            var query = new GatewayRequestStatsQuery(this.QueryHelper, gatewayRequestId);
            var result = await this.ExecuteQueryAsync(query, cancel);
            return result?.Stats;
        }

        /// <summary>
        /// Can return several rows, because a Tableau request id need not be unique within an
        /// environment.
        /// </summary>
        public async Task<IList<GatewayRequest>> GetByEnvironmentAndRequestIdAsync(int environmentId,
                                                                                   string requestId,
                                                                                   CancellationToken cancel,
                                                                                   params Func<IQueryable<GatewayRequest>, IQueryable<GatewayRequest>>[] eagerLoading)
        {
            // Rejects a non-positive environment id and a null or empty request id before
            // querying.
            Guard.AgainstNumbersLessThanOrEqualToZero(environmentId, nameof(environmentId));
            Guard.AgainstNullOrEmpty(requestId, nameof(requestId));
            return await this.BuildQuery(eagerLoading)
                             .Where(x => x.EnvironmentId == environmentId && x.TableauRequestId == requestId)
                             .ToListAsync(cancel);
        }

        /// <summary>
        /// Maps each view id to its longest-running request. Every row for the given views is
        /// loaded into memory and then grouped, so cost grows with total rows, not with view count.
        /// </summary>
        public async Task<Dictionary<long, GatewayRequest>> GetSlowestRequestForViewsAsync(IEnumerable<long> viewIds, CancellationToken cancel)
        {
            // Views with no rows are absent from the dictionary. When durations tie, which row
            // wins depends on the order the database returned them.
            return (await this.BuildQuery()
                              .Where(x => x.TableauViewId.HasValue && viewIds.Contains(x.TableauViewId.Value))
                              .ToArrayAsync(cancel))
                   .GroupBy(x => x.TableauViewId.Value)
                   .Select(x => new
                   {
                       x.Key,
                       max = x.OrderByDescending(m => m.Duration)
                              .First()
                   })
                   .ToDictionary(x => x.Key, x => x.max);
        }

        /// <summary>
        /// Bulk-inserts through the copy inserter, with environment id and Tableau request id as
        /// the selectors; the third argument is passed as null.
        /// </summary>
        public async Task<IImmutableList<GatewayRequest>> InsertAsync(IEnumerable<GatewayRequest> requests, CancellationToken cancel)
        {
            return await this._inserter.ExecuteAsync(requests,
                                                     cancel,
                                                     null,
                                                     r => r.EnvironmentId,
                                                     r => r.TableauRequestId);
        }

        /// <summary>
        /// The query factory builds and runs the upsert from the stubs and returns the resulting
        /// rows.
        /// </summary>
        public async Task<GatewayRequest[]> UpsertDetachedAsync(IEnumerable<GatewayRequestUpsertStub> upsertRequests, CancellationToken cancel)
        {
            return await this._queryFactory.GatewayRequestUpsert(upsertRequests).RunAsync(cancel);
        }

        /// <summary>
        /// Lists duplicated request ids within one VizQL session of the environment; the query task
        /// is returned directly, not awaited.
        /// </summary>
        public Task<List<DuplicatedRequestIdsBySessionQuery.Result>> GetDuplicateRequestIdsBySessionIdAsync(int envId, long vizqlSessionId, CancellationToken cancel)
        {
            var query = new DuplicatedRequestIdsBySessionQuery(this.QueryHelper, envId, vizqlSessionId);
            return this.ExecuteQueryAsync(query, cancel);
        }

        /// <summary>
        /// Number of Tableau request ids counted by the query for the given gateway request.
        /// </summary>
        public async Task<int> GetTableauRequestIdCountAsync(long gatewayRequestId, CancellationToken cancel)
        {
            var query = new TableauRequestIdCountByRequestDataQuery(this.QueryHelper, gatewayRequestId);
            return await this.ExecuteQueryAsync(query, cancel);
        }
    }
}
