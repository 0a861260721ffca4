/*
 * Builds PostgreSQL-specific database operations behind IQueryFactory, and each factory method
 * only constructs a query object from its arguments. The runnable queries send their input as a
 * typed Npgsql array parameter to a database function, inside the context's execution strategy.
 * Where rows come back, FromSqlRaw maps them to entity types. The command-setup classes write raw
 * UPDATE statements into a caller-supplied DbCommand: one links query executions to gateway
 * requests, the other refreshes VizQL session aggregates. Nothing reaches the database until the
 * caller invokes RunAsync or executes the prepared command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Npgsql;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Queries.Results;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

#pragma warning disable EF1002

namespace Seldavex.PowerTools.Server.Data.Queries.Postgres;

public class PostgresQueryFactory : IQueryFactory
{
    /// <summary>
    /// Every query object this factory creates with a context is given this same instance.
    /// </summary>
    private readonly DbContext _ctx;
    private readonly IQueryHelper _queryHelper;

    public PostgresQueryFactory(MasterServiceDbContext ctx, IQueryHelper queryHelper)
    {
        _ctx = ctx;
        _queryHelper = queryHelper;
    }

    public IRunnable TempRequestViewUpsert(IEnumerable<TempRequestViewUpsert> newViews)
        => new TempRequestViewUpsertQuery(_ctx, newViews);

    public IRunnable<TableauDataQuery[]> TableauDataQueryGetOrInsert(IEnumerable<TableauDataQueryUpsert> newQueries)
        => new TableauDataQueryGetOrInsertQuery(_ctx, newQueries);

    public IRunnable<DataQueryExecutionStatsQueryResult> DataQueryExecutionStatsByQueryId(long dataQueryId)
        => new DataQueryExecutionStatsByQueryIdQuery(_ctx, _queryHelper, dataQueryId);

    public IRunnable<VizQLSession[]> VizqlSessionUpsert(IEnumerable<VizQLSessionRepository.VizqlSessionUpsertStub> stubs) =>
        new VizQLSessionUpsertQuery(stubs, _ctx);

    /// <summary>
    /// Unlike the runnable members, this fills the caller's command and returns it without
    /// executing it.
    /// </summary>
    public DbCommand UpdateAggregationQuery(DbCommand cmd, IEnumerable<long> ids) =>
        new VizQLSessionUpdateAggregationQuery(ids).SetupDatabaseCommand(cmd);

    public DbCommand QueryExecutionToGatewayRequestLinking(DbCommand cmd, long maxTableauDataQueryExecutionId) =>
        new QueryExecutionToGatewayRequestLinking(maxTableauDataQueryExecutionId).SetupDatabaseCommand(cmd);

    public IRunnable<VizQLSessionStatsBySessionIdResult> VizQLSessionStatsBySessionId(long vizQLSessionID) =>
        new VizQLSessionStatsBySessionId(vizQLSessionID, _ctx);

    public IRunnable<VizQLSessionStatsResult> VizQLSessionStatsByWorkbookId(long tableauWorkbookId) =>
        new VizQLSessionStatsByWorkbookIdQuery(tableauWorkbookId, _ctx);

    public IRunnable<VizQLSessionStatsResult> VizQLSessionStatsByViewId(long viewId) =>
        new VizQLSessionStatsByViewIdQuery(viewId, _ctx);

    public IRunnable<GatewayRequest[]> GatewayRequestUpsert(IEnumerable<GatewayRequestUpsertStub> upsertRequests) =>
        new GatewayRequestUpsertQuery(_ctx, upsertRequests);

    public IRunnable<TableauBackgroundJob[]> TableauBackgroundJobUpsert(
        IEnumerable<TableauBackgroundJobUpsertStub> upsertRequests) =>
        new TableauBackgroundJobUpsertQuery(_ctx, upsertRequests);

    /// <summary>
    /// Receives only the search arguments; no context is passed to the returned query.
    /// </summary>
    public IDbQuery<List<InitialLoadRequestBaselineSearchResult>> InitialLoadRequestBaselineSearch(
        List<InitialLoadRequestBaselineSearchArgs> searchArgs) =>
        new InitialLoadRequestBaselineSearch(searchArgs);

    public IRunnable<TableauScheduleHistory[]> TableauScheduleHistoryUpsert(
        IEnumerable<TableauScheduleHistoryUpsertRecord> upsertRecords) =>
        new TableauScheduleHistoryUpsertQuery(_ctx, upsertRecords);

    public IRunnable<TableauTaskHistory[]> TableauTaskHistoryUpsert(
        IEnumerable<TableauTaskHistoryUpsertRecord> upsertRecords) =>
        new TableauTaskHistoryUpsertQuery(_ctx, upsertRecords);

    public IRunnable<ITimeSeriesTickCollection> ConcurrentUsersChartData(int environmentId,
        ChartDateRange chartDateRange) =>
        new ConcurrentUsersChartQuery(_ctx, environmentId, chartDateRange);
}

/// <summary>
/// Fills a command with an UPDATE that sets GatewayRequestId on query execution rows that lack one
/// and whose Id is below the given bound, matching them to gateway requests with the same
/// TableauRequestId.
/// </summary>
public class QueryExecutionToGatewayRequestLinking : IDbCmdSetup
{
    private readonly long _maxTableauDataQueryExecutionId;

    public QueryExecutionToGatewayRequestLinking(long maxTableauDataQueryExecutionId)
    {
        _maxTableauDataQueryExecutionId = maxTableauDataQueryExecutionId;
    }

    public DbCommand SetupDatabaseCommand(DbCommand cmd)
    {
        cmd.AddParameter("delta", (long)ITableauRequestIdExtensions.REQUEST_ID_FUZZY_DELTA.TotalMinutes, DbType.Int64);
        cmd.AddParameter("maxTableauDataQueryExecutionId", _maxTableauDataQueryExecutionId, DbType.Int64);
        // fuzzyDelta is the window in minutes that the SQL compares against, which is why epoch
        // seconds are divided by 60. For example, a request starting 150 seconds after the
        // execution gives ABS(150/60) = 2.5 minutes, and it links only if the window is at least
        // 2.5.
        cmd.AddParameter("fuzzyDelta", ITableauRequestIdExtensions.REQUEST_ID_FUZZY_DELTA.TotalMinutes);

        // The q step limits the work to unlinked executions below the Id bound, so rows at or
        // above it are left unchanged; the final UPDATE joins back to the table on Id.
        cmd.CommandText = @"
WITH q AS 
(
   SELECT
      ""Id"",
      ""TableauRequestId"",
      ""StartTimestampUtc""
   FROM
      ""tableaudataqueryexecution"" q 
   WHERE
      q.""GatewayRequestId"" IS NULL 
      AND q.""Id"" < @maxTableauDataQueryExecutionId 
),
recordsToUpdate AS 
(
   SELECT
      q.""Id"",
      r.""Id"" as ""GatewayRequestId""
   FROM q 
      INNER JOIN gatewayrequest AS r 
         ON r.""TableauRequestId"" = q.""TableauRequestId""
   WHERE
      ABS((EXTRACT('epoch' from ""r"".""StartTimestampUtc"") - EXTRACT('epoch' from ""q"".""StartTimestampUtc"")) / 60) <= @fuzzyDelta
)
UPDATE
   ""tableaudataqueryexecution"" 
SET
   ""GatewayRequestId"" = ""recordstoupdate"".""GatewayRequestId"" 
FROM
   recordsToUpdate 
WHERE
   ""tableaudataqueryexecution"".""Id"" = ""recordstoupdate"".""Id""";

        return cmd;
    }
}

/// <summary>
/// Fills a command that recomputes the initial-load end time and duration of VizQL sessions from
/// their gateway requests, and stamps each updated session's ArchiveInvalidatedTimestampUtc with
/// now().
/// </summary>
public class VizQLSessionUpdateAggregationQuery : IDbCmdSetup
{
    private readonly IEnumerable<long> _ids;

    public VizQLSessionUpdateAggregationQuery(IEnumerable<long> ids)
    {
        _ids = ids;
    }

    public DbCommand SetupDatabaseCommand(DbCommand cmd)
    {
        cmd.CommandType = CommandType.Text;

        string filterParam = String.Empty;
        // With a null id sequence no filter is added, so every gateway request that carries a
        // VizQLSessionId is aggregated.
        if (_ids != null)
        {
            // Ids are long values joined into the SQL text, so only digits, minus signs and commas
            // reach it. An empty sequence matches no request, so no session is updated.
            filterParam = _ids.Any()
                ? "and r.\"VizQLSessionId\" in (" + String.Join(",", _ids) + ")"
                : "and false";
        }

        // rv gathers the requests, and aggview reduces them to one row per session: earliest
        // start, latest end, and earliest end among Initial view requests. lockrows locks the
        // matching session rows with FOR NO KEY UPDATE. COALESCE keeps the stored values when a
        // session has no Initial request. Duration is in milliseconds: a start at 12:00:00.000 and
        // an initial end at 12:00:01.250 give 1.25 * 1000 = 1250.
        cmd.CommandText = $@"
with rv as (
    select ""r"".""VizQLSessionId""    as id,
           ""r"".""StartTimestampUtc"" as start,
           ""r"".""EndTimestampUtc""   as end,
           ""r"".""TableauUsername""   as username,
           ""r"".""TableauUserDomain"" as userdomain,
           ""r"".""ViewRequestType""   as viewreqtype,
           ""r"".""RequestType""       as reqtype
    from ""gatewayrequest"" r
    where ""r"".""VizQLSessionId"" is not null
    {filterParam}
    order by r.""Id""
),
 aggview as (
     select ""r"".id                                                              as id,
            min(""r"".start)                                                      as newstart,
            max(""r"".end)                                                        as newend,
            min(case when ""r"".viewreqtype = @viewRequestTypeInitial then ""r"".""end"" else null end)        as newinitialend,
            min(case when ""r"".viewreqtype = @viewRequestTypeInitial then ""r"".""username"" else null end)   as newusername,
            min(case when ""r"".viewreqtype = @viewRequestTypeInitial then ""r"".""userdomain"" else null end) as newuserdomain,
            max(""r"".""reqtype"")                                                as reqtype
     from rv r
     group by ""r"".id
),
lockrows as (
 select
 from vizqlsession
 where ""Id"" in (
     select id
     from rv
 )
 for no key update
)
update ""vizqlsession""
set
    ""InitialLoadEndTimestampUtc""     = COALESCE(""aggview"".""newinitialend"", ""InitialLoadEndTimestampUtc""),
    ""InitialLoadDuration""            = COALESCE((extract('epoch' from ""aggview"".""newinitialend"") - extract('epoch' from ""aggview"".""newstart"")) * 1000, ""InitialLoadDuration""),
    ""ArchiveInvalidatedTimestampUtc"" = now()
from aggview, lockrows
where ""vizqlsession"".""Id"" = aggview.id
  and ""vizqlsession"".""VizQLSessionId"" is not null";

        // Bound as the integer enum value and compared with ViewRequestType in the CASE
        // expressions.
        cmd.AddParameter("viewRequestTypeInitial", (int)VizQLRequestType.Initial);
        cmd.AddParameter("gatewayRequestDs", (int)GatewayRequestType.Query);
        cmd.AddParameter("gatewayRequestView", (int)GatewayRequestType.View);
        cmd.AddParameter("vizqlTypeDs", (int)VizQLSessionType.DatasourceServer);
        cmd.AddParameter("vizqlTypeView", (int)VizQLSessionType.ViewServer);

        return cmd;
    }
}

/// <summary>
/// Fetches or creates TableauDataQuery rows for the given upserts through the
/// get_or_insert_tableaudataquery database function.
/// </summary>
public class TableauDataQueryGetOrInsertQuery : IRunnable<TableauDataQuery[]>
{
    private readonly List<TableauDataQueryUpsert> _newQueries;
    private readonly DbContext _context;

    public TableauDataQueryGetOrInsertQuery(DbContext context, IEnumerable<TableauDataQueryUpsert> newQueries)
    {
        Guard.AgainstNull(newQueries, nameof(newQueries));
        Guard.AgainstNull(context, nameof(context));

        // The Guard calls above reject null inputs before this enumeration; the sort makes the
        // array sent to the database follow a fixed key order whatever order the caller used.
        _newQueries = newQueries.OrderBy(q => q.EnvironmentId)
            .ThenBy(q => q.DataSourceAttributes)
            .ThenBy(q => q.ProtocolAttributes)
            .ThenBy(q => q.QueryText)
            .ToList();
        _context = context;
    }

    public async Task<TableauDataQuery[]> RunAsync(CancellationToken cancel)
    {
        return await _context.Database.CreateExecutionStrategy()
            .ExecuteAsync(async () =>
            {
                // Built inside the delegate, so each retry by the execution strategy sends a fresh
                // parameter. The DataTypeName must name a composite array type that exists in the
                // database and that Npgsql can map these objects to.
                var newQueriesParam = new NpgsqlParameter("p0", _newQueries.ToArray())
                {
                    DataTypeName = "tableaudataqueryupsert[]",
                };

                // The function's result columns must line up with the TableauDataQuery entity.
                // These rows come back tracked by the context, unlike the history and job upserts
                // below, which use AsNoTracking.
                var query = await _context.Set<TableauDataQuery>()
                    .FromSqlRaw("select * from get_or_insert_tableaudataquery(@p0)", newQueriesParam)
                    .ToArrayAsync(cancel);

                return query;
            })
            .ConfigureAwait(continueOnCapturedContext: false);
    }
}

/// <summary>
/// Sends temporary request-to-view rows, ordered by environment and then request id, to the
/// upserttemprequestviews function. An empty list is still sent, and nothing from the call is
/// returned to the caller.
/// </summary>
internal class TempRequestViewUpsertQuery : IRunnable
{
    private readonly List<TempRequestViewUpsert> _newViews;
    private readonly DbContext _context;

    public TempRequestViewUpsertQuery(DbContext context, IEnumerable<TempRequestViewUpsert> newViews)
    {
        Guard.AgainstNull(newViews, nameof(newViews));
        Guard.AgainstNull(context, nameof(context));

        _newViews = newViews.OrderBy(v => v.ServerEnvironmentId)
            .ThenBy(v => v.TableauRequestId)
            .ToList();
        _context = context;
    }

    public async Task RunAsync(CancellationToken cancel)
    {
        await _context.Database.CreateExecutionStrategy()
            .ExecuteAsync(async () =>
            {
                var newViewsParam = new NpgsqlParameter("p0", _newViews.ToArray())
                {
                    DataTypeName = "temprequestviewupsert[]",
                };

                // ExecuteSqlRawAsync yields a row count, which the strategy delegate returns but
                // RunAsync drops.
                var query = await _context.Database.ExecuteSqlRawAsync(
                    "select upserttemprequestviews(@p0)", new[] { newViewsParam }, cancel);

                return query;
            })
            .ConfigureAwait(false);
    }
}

/// <summary>
/// Upserts schedule history rows through upserttableauschedulehistory and returns the resulting
/// rows untracked.
/// </summary>
internal sealed class TableauScheduleHistoryUpsertQuery : IRunnable<TableauScheduleHistory[]>
{
    private readonly DbContext _context;
    private readonly IEnumerable<TableauScheduleHistoryUpsertRecord> _records;

    public TableauScheduleHistoryUpsertQuery(DbContext context,
        IEnumerable<TableauScheduleHistoryUpsertRecord> records)
    {
        _context = context;
        _records = records;
    }

    public Task<TableauScheduleHistory[]> RunAsync(CancellationToken cancel)
    {
        // An empty input returns an empty array without starting the execution strategy or
        // touching the database.
        if (!_records.Any())
        {
            return Task.FromResult(Array.Empty<TableauScheduleHistory>());
        }

        return _context.Database.CreateExecutionStrategy()
            .ExecuteAsync(async () =>
            {
                // Despite its name, this is a typed composite-array parameter, not JSON text.
                var recordsJson = new NpgsqlParameter("p0", _records.ToArray())
                {
                    DataTypeName = "tableauschedulehistoryupsertrecord[]",
                };
                var query = await _context.Set<TableauScheduleHistory>()
                    .FromSqlRaw("select * from upserttableauschedulehistory(@p0);", recordsJson)
                    .AsNoTracking()
                    .ToArrayAsync(cancel);

                return query;
            });
    }
}

/// <summary>
/// Follows the same pattern for background jobs. Empty input returns at once; otherwise the stubs
/// go as a tableaubackgroundjobupsertstub[] array to upserttableaubackgroundjobs, and the returned
/// rows are read untracked.
/// </summary>
internal sealed class TableauBackgroundJobUpsertQuery : IRunnable<TableauBackgroundJob[]>
{
    private readonly DbContext _context;
    private readonly IEnumerable<TableauBackgroundJobUpsertStub> _stubs;

    public TableauBackgroundJobUpsertQuery(DbContext context, IEnumerable<TableauBackgroundJobUpsertStub> stubs)
    {
        _context = context;
        _stubs = stubs;
    }

    public async Task<TableauBackgroundJob[]> RunAsync(CancellationToken cancel)
    {
        if (!_stubs.Any())
        {
            return Array.Empty<TableauBackgroundJob>();
        }

        return await _context.Database.CreateExecutionStrategy()
            .ExecuteAsync(async () =>
            {
                var recordsJson = new NpgsqlParameter("p0", _stubs.ToArray())
                {
                    DataTypeName = "tableaubackgroundjobupsertstub[]",
                };
                var query = await _context.Set<TableauBackgroundJob>()
                    .FromSqlRaw("select * from upserttableaubackgroundjobs(@p0);", recordsJson)
                    .AsNoTracking()
                    .ToArrayAsync(cancel);

                return query;
            });
    }
}

/// <summary>
/// The task history counterpart of the schedule history upsert, calling upserttableautaskhistory
/// with a tableautaskhistoryupsertrecord[] parameter.
/// </summary>
internal sealed class TableauTaskHistoryUpsertQuery : IRunnable<TableauTaskHistory[]>
{
    private readonly DbContext _context;
    private readonly IEnumerable<TableauTaskHistoryUpsertRecord> _records;

    public TableauTaskHistoryUpsertQuery(DbContext context, IEnumerable<TableauTaskHistoryUpsertRecord> records)
    {
        _context = context;
        _records = records;
    }

    public Task<TableauTaskHistory[]> RunAsync(CancellationToken cancel)
    {
        // Empty input yields a completed task holding an empty array. This method is not async, so
        // it returns the strategy's task directly.
        if (!_records.Any())
        {
            return Task.FromResult(Array.Empty<TableauTaskHistory>());
        }

        return _context.Database.CreateExecutionStrategy()
            .ExecuteAsync(async () =>
            {
                var recordsJson = new NpgsqlParameter("p0", _records.ToArray())
                {
                    DataTypeName = "tableautaskhistoryupsertrecord[]",
                };
                var query = await _context.Set<TableauTaskHistory>()
                    .FromSqlRaw("select * from upserttableautaskhistory(@p0);", recordsJson)
                    .AsNoTracking()
                    .ToArrayAsync(cancel);

                return query;
            });
    }
}
