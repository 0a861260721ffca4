using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Repositories;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Tests;

[Collection(nameof(ServerDatabase))]
public class QueryJournalAggregationTests
{
    private readonly ServerDatabase _db;

    public QueryJournalAggregationTests(ServerDatabase db) => _db = db;

    [Fact]
    public async Task Query_executions_are_journalled_into_the_query_and_view_summaries_and_a_deleted_one_is_taken_back_out()
    {
        using var s = new SqlSession(_db);
        var ctx = s.Session.Context;
        var env = await Seed.EnvironmentAsync(s.Session);
        var server = await Seed.ServerAsync(s.Session, env.Id);
        var view = new TableauView { Name = "v", ContentUrlViewSegment = "v", Workbook = new TableauWorkbook { Name = "w", ContentUrl = "w", Site = new TableauSite { EnvironmentId = env.Id, Name = "s", ContentUrl = "s" } } };
        ctx.Add(view);
        await s.Session.SaveChangesAsync(default);
        var query = Assert.Single(await new TableauDataQueryRepository(s.Args, s.Helper, s.Factory).GetOrInsertAsync(new[] { new TableauDataQueryUpsert { EnvironmentId = env.Id, QueryText = "SELECT 2", DataSourceAttributes = "{}", ProtocolAttributes = "{}" } }, default));
        var t0 = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        var request = Assert.Single(await new GatewayRequestRepository(s.Args, s.Helper, s.Factory, null, null).UpsertDetachedAsync(new[] { new GatewayRequestUpsertStub(env.Id, "q-req") { StartTimestampUtc = t0, EndTimestampUtc = t0.AddSeconds(5), TableauViewId = view.Id } }, default));
        var executions = new TableauDataQueryExecutionRepository(s.Args, s.Helper, s.Factory);
        foreach (var (seconds, rows) in new[] { (1, 10L), (3, 30L) })
        {
            var ex = executions.Create();
            (ex.ServerId, ex.QueryId, ex.GatewayRequestId, ex.ResultCount, ex.StartTimestampUtc, ex.EndTimestampUtc) = (server.Id, query.Id, request.Id, rows, t0, t0.AddSeconds(seconds));
        }
        await s.Session.SaveChangesAsync(default);

        async Task<(TableauDataQuerySummary, TableauViewSummary)> AggregateAsync()
        {
            await new TableauDataQueryExecutionQueryLevelJournalRepository(s.Args, s.Helper, NoopMetricsLogger.Instance).AggregateAndDeleteProcessedEntriesAsync(TimeSpan.FromMinutes(1), default);
            await new TableauDataQueryExecutionViewLevelJournalRepository(s.Args, s.Helper, NoopMetricsLogger.Instance).AggregateAndDeleteProcessedEntriesAsync(TimeSpan.FromMinutes(1), default);
            return (await ctx.Set<TableauDataQuerySummary>().AsNoTracking().SingleAsync(x => x.Id == query.Id), await ctx.Set<TableauViewSummary>().AsNoTracking().SingleAsync(x => x.Id == view.Id));
        }

        var (q, v) = await AggregateAsync();
        Assert.Equal((2L, 4000m, 40L), (q.Count, q.DurationSum, q.ResultCountSum));
        Assert.Equal((2L, 4000m), (v.QueryExecutionCount, v.QueryExecutionDurationSum));

        await executions.DeleteAsync(ctx.Set<TableauDataQueryExecution>().Single(x => x.QueryId == query.Id && x.ResultCount == 10).Id, default);
        await s.Session.SaveChangesAsync(default);
        (q, v) = await AggregateAsync();
        Assert.Equal((1L, 3000m, 30L), (q.Count, q.DurationSum, q.ResultCountSum));
        Assert.Equal((1L, 3000m), (v.QueryExecutionCount, v.QueryExecutionDurationSum));
        Assert.False(await ctx.Set<TableauDataQueryExecutionQueryLevelJournal>().AnyAsync(j => j.QueryId == query.Id));
    }

    [Fact]
    public async Task View_stats_keep_the_fraction_of_a_second_of_the_longest_request()
    {
        using var s = new SqlSession(_db);
        var env = await Seed.EnvironmentAsync(s.Session);
        var view = new TableauView { Name = "v", ContentUrlViewSegment = "v", Workbook = new TableauWorkbook { Name = "w", ContentUrl = "w", Site = new TableauSite { EnvironmentId = env.Id, Name = "s", ContentUrl = "s" } } };
        s.Session.Context.Add(view);
        await s.Session.SaveChangesAsync(default);
        var t0 = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        await new GatewayRequestRepository(s.Args, s.Helper, s.Factory, null, null).UpsertDetachedAsync(new[] { new GatewayRequestUpsertStub(env.Id, "slow") { StartTimestampUtc = t0, EndTimestampUtc = t0.AddMilliseconds(2500), TableauViewId = view.Id } }, default);

        var stats = await s.Factory.VizQLSessionStatsByViewId(view.Id).RunAsync(default);

        Assert.Equal(TimeSpan.FromMilliseconds(2500), stats.MaxRequestDuration);
    }
}
