/*
 * Reads and maintains TableauBackgroundJob rows. It deletes them in batches, either by age or by
 * server, and it runs chart, list, stats and job-id lookup queries built for each call. Upserts go
 * through the query factory. Raw PostgreSQL updates link jobs to their task and schedule history
 * and stamp jobs as ready for analysis.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using NewRelic.Api.Agent;
using Npgsql;
using Npgsql.PostgresTypes;
using Npgsql.Replication;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Diagnostics.MetricAttributes;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Queries;
using static Seldavex.PowerTools.Server.Data.Queries.TableauJobIdToLuidLookupQuery;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public class TableauBackgroundJobRepository : ManualQueryDbContextRepository<TableauBackgroundJob, long>,
        ITableauBackgroundJobRepository
    {
        private readonly ILogger _logger;
        private readonly IMetricsLogger _metricsLogger;
        private readonly IQueryFactory _queryFactory;

        public TableauBackgroundJobRepository(
            ILogger logger,
            IMetricsLogger metricsLogger,
            IDbContextRepositoryArgs args,
            IQueryHelper queryHelper,
            IQueryFactory queryFactory) :
            base(args, queryHelper)
        {
            _logger = logger;
            _metricsLogger = Guard.AgainstNull(metricsLogger, nameof(metricsLogger));
            _queryFactory = queryFactory;
        }

        [Trace]
        public async Task<int> BulkDeleteOlderThanAsync(DateTime olderThan,
            IProgress<ResultCountCommandProgress>? progress, int commandTimeoutSeconds, CancellationToken cancel)
        {
            // Deletes in batches of 10000 by Id and repeats until a batch removes zero rows. A row
            // qualifies if either timestamp is before the limit. A job with a null EndTimestampUtc
            // is still removed when its InsertedAtTimestampUtc is old, because null < x is null
            // and null OR true is true.
            using var cmd = CreateBulkCommand();
            cmd.CommandTimeout = commandTimeoutSeconds;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = QueryHelper.BatchDelete("TableauBackgroundJob",
                10000,
                $"WHERE {QueryHelper.QuoteColumn("EndTimestampUtc")} < @limitTimestamp " +
                $"OR {QueryHelper.QuoteColumn("InsertedAtTimestampUtc")} < @limitTimestamp",
                "Id");
            cmd.AddParameter("limitTimestamp", olderThan);

            // The int returned is whatever count the repeat-until-zero helper reports. Progress is
            // forwarded to it.
            return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, progress, cancel);
        }

        [Trace]
        public async Task BulkDeleteByServerIdAsync(int serverId, CancellationToken cancellationToken)
        {
            // Uses smaller batches of 1000 and aliases the job table as "t". The job rows are
            // matched through their TableauProcess to the given server. No timeout is set here,
            // unlike the age-based delete.
            using var cmd = CreateBulkCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = QueryHelper.BatchDelete("TableauBackgroundJob",
                1000,
                $@"
                JOIN {QueryHelper.QuoteTable("TableauProcess")} tp on {QueryHelper.QuoteColumnWithPrefix("tp", "Id")} = {QueryHelper.QuoteColumnWithPrefix("t", "TableauProcessId")}
                WHERE {QueryHelper.QuoteColumnWithPrefix("tp", "ServerId")} = @serverId",
                "Id", 
                "t");
            cmd.AddParameter("serverId", serverId);

            await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancellationToken);
        }

        public async Task<ConcurrentBackgroundJobChartDataQueryResult> GetConcurrentJobChartDataAsync(int environmentId,
            ChartDateRange timeWindow,
            IEnumerable<TimeSpanRange> histogramRanges,
            CancellationToken cancel)
        {
            // The ranges are checked before the query is built, so a null fails at once instead of
            // inside the query.
            Guard.AgainstNull(histogramRanges, nameof(histogramRanges));
            var query = new ConcurrentBackgroundJobChartDataQuery(QueryHelper, _logger, _metricsLogger, environmentId,
                timeWindow, histogramRanges);

            return await ExecuteQueryAsync(query, cancel);
        }

        public async Task<ISortableUnboundedPagedResults<IBackgroundJobListItem, BackgroundJobListQuery.SortableFields>>
            GetByTimeRangeAsync(BackgroundJobListQuery.SearchOptions options, int pageNumber, int pageSize, SortByFieldRequest sortRequest, CancellationToken cancel)
        {
            var query = new BackgroundJobListQuery(QueryHelper,options, pageNumber, pageSize, sortRequest);

            // Only the paged Results part of the query result is passed back to the caller.
            return (await ExecuteQueryAsync(query, cancel)).Results;
        }

        public async Task<BackgroundJobStatsByTypeQuery.Result> GetStatsByJobTypeAsync(int environmentId, TableauBackgroundJobType jobType, ExtractRefreshEntityType? extractRefreshEntityType, long? extractRefreshEntityId, CancellationToken cancel)
        {
            var query = new BackgroundJobStatsByTypeQuery(QueryHelper, environmentId,jobType, extractRefreshEntityType, extractRefreshEntityId
            );

            return await ExecuteQueryAsync(query, cancel);
        }


        public Task<TableauBackgroundJob[]> UpsertDetachedAsync(IEnumerable<TableauBackgroundJobUpsertStub> upsertRequests, CancellationToken cancel)
        {
            // Runs through the query factory's own RunAsync rather than this repository's
            // ExecuteQueryAsync.
            return _queryFactory
                  .TableauBackgroundJobUpsert(upsertRequests)
                  .RunAsync(cancel);
        }
        
        public Task LoadTableauJobLuidMapAsync(
            int environmentId,
            IList<TableauJobIdToLuidMapItem> items,
            CancellationToken cancel)
        {
            // The query's result is not returned. The Task only signals that the lookup has
            // finished.
            var query = new TableauJobIdToLuidLookupQuery(QueryHelper, environmentId, items);

            return ExecuteQueryAsync(query, cancel);
        }

        public async Task UpdateUnconfirmedJobTaskAndScheduleHistoryAsync(int environmentId, CancellationToken cancel)
        {
            // The command is disposed once the update has completed.
            using var cmd = Session.CreateCommand();

            cmd.Parameters.Add(new NpgsqlParameter("envId", NpgsqlTypes.NpgsqlDbType.Integer)
            {
                Value = environmentId
            });

            // For each unconfirmed job in the environment that has a TaskId and either CreatedAt
            // or StartTimestampUtc, the first lateral join picks the newest task history row for
            // that task created before that time. The second picks the newest schedule history row
            // for that row's schedule created before the task history row. For a job created at
            // 10:05 with task history at 09:00 and 10:00, the 10:00 row is chosen. Because both
            // joins are left joins, a job with no match still gets HistoryConfirmedAt = now() with
            // null ids. That stamp takes it out of the "is null" filter on later runs.
            cmd.CommandText = $@"
with __t as (
    select {QueryHelper.QuoteColumnWithPrefix("TableauBackgroundJob", "Id")} as job_id,
           ""th"".""Id"" as task_history_id,
           ""sh"".""Id"" as schedule_history_id
    from {QueryHelper.QuoteTable("TableauBackgroundJob")}
    left join lateral (
        select {QueryHelper.QuotedColumnList("Id", "ScheduleId", "CreatedAt")}
        from {QueryHelper.QuoteTable("TableauTaskHistory")}
        where {QueryHelper.QuoteColumn("TaskId")} = {QueryHelper.QuoteColumnWithPrefix("TableauBackgroundJob", "TaskId")}
        and {QueryHelper.QuoteColumn("CreatedAt")} < coalesce({QueryHelper.QuoteColumnWithPrefix("TableauBackgroundJob", "CreatedAt")},{QueryHelper.QuoteColumnWithPrefix("TableauBackgroundJob", "StartTimestampUtc")})
        order by {QueryHelper.QuoteColumn("CreatedAt")} desc
        limit 1) th on true
    left join lateral (
        select {QueryHelper.QuoteColumn("Id")}
        from {QueryHelper.QuoteTable("TableauScheduleHistory")}
        where {QueryHelper.QuoteColumn("ScheduleId")} = {QueryHelper.QuoteColumnWithPrefix("th", "ScheduleId")}
        and {QueryHelper.QuoteColumn("CreatedAt")} < {QueryHelper.QuoteColumnWithPrefix("th", "CreatedAt")}
        order by {QueryHelper.QuoteColumn("CreatedAt")} desc
        limit 1) sh on true
    where {QueryHelper.QuoteColumnWithPrefix("TableauBackgroundJob", "HistoryConfirmedAt")} is null
      and {QueryHelper.QuoteColumnWithPrefix("TableauBackgroundJob", "EnvironmentId")} = @envId
      and coalesce({QueryHelper.QuoteColumnWithPrefix("TableauBackgroundJob", "CreatedAt")},{QueryHelper.QuoteColumnWithPrefix("TableauBackgroundJob", "StartTimestampUtc")}) is not null
      and {QueryHelper.QuoteColumnWithPrefix("TableauBackgroundJob", "TaskId")} is not null
)
update {QueryHelper.QuoteTable("TableauBackgroundJob")}
set
    {QueryHelper.QuoteColumn("TaskHistoryId")} = __t.task_history_id,
    {QueryHelper.QuoteColumn("ScheduleHistoryId")} = __t.schedule_history_id,
    {QueryHelper.QuoteColumn("HistoryConfirmedAt")} = now()
from __t
where __t.job_id = {QueryHelper.QuoteColumn("Id")};
";
            // The statement is run through the repository's ExecuteNonQueryAsync, with
            // cancellation passed through.
            await ExecuteNonQueryAsync(cmd, cancel);
        }

        public async Task<long[]> UpdateReadyForAnalysisJobs(ImmutableArray<long> jobIds, CancellationToken cancel)
        {
            await using var cmd = Session.CreateCommand();
            // The ids go in as one bigint array parameter and are matched with = any(...). An
            // empty array updates nothing and returns an empty result.
            cmd.Parameters.Add(new NpgsqlParameter("jobIds", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Bigint)
            {
                Value = jobIds
            });

            // The ReadyForAnalysisAt is null check makes the stamp one-time. RETURNING yields only
            // the rows changed now. For ids [1, 2, 3] where 2 is already stamped, the result holds
            // 1 and 3, in an order the SQL does not fix. Unknown ids are left out.
            cmd.CommandText = $@"

        update {QueryHelper.QuoteTable("TableauBackgroundJob")}
        set
            {QueryHelper.QuoteColumn("ReadyForAnalysisAt")} = now()
        where {QueryHelper.QuoteColumn("ReadyForAnalysisAt")} is null
         and {QueryHelper.QuoteColumn("Id")} = any(@jobIds)
         returning {QueryHelper.QuoteColumn("Id")}";

            return await Session.RunDbCommandAsync<long[]>(cmd, async (runCmd) =>
            {
                await using var reader = await runCmd.ExecuteReaderAsync(cancel).ConfigureAwait(false);
                // Enumerating the reader gives one IDataRecord per returned row. Column 0 is the
                // Id, read as Int64, and the array is built before the reader is disposed.
                return reader.Cast<IDataRecord>().Select((x) => x.GetInt64(0)).ToArray();
            }, cancel);
        }
    }
}
