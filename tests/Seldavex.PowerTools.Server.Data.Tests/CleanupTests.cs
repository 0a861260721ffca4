using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Tests;

[Collection(nameof(ServerDatabase))]
public class CleanupTests
{
    private static readonly DateTime Cutoff = new(2021, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    private readonly ServerDatabase _db;

    public CleanupTests(ServerDatabase db) => _db = db;

    [Fact]
    public async Task Requests_and_jobs_that_ended_before_the_date_are_deleted_and_newer_or_session_requests_kept()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var requests = new GatewayRequestRepository(s.Args, s.Helper, s.Factory, null, null);
        var jobs = new TableauBackgroundJobRepository(NullLogger.Instance, NoopMetricsLogger.Instance, s.Args, s.Helper, s.Factory);
        var sessionId = await s.NewSessionAsync(envId, "cleanup-session");
        await requests.UpsertDetachedAsync(new[]
        {
            new GatewayRequestUpsertStub(envId, "old-in-session") { StartTimestampUtc = Cutoff.AddDays(-2), EndTimestampUtc = Cutoff.AddDays(-1), VizQLSessionId = sessionId },
            new GatewayRequestUpsertStub(envId, "old") { StartTimestampUtc = Cutoff.AddDays(-2), EndTimestampUtc = Cutoff.AddDays(-1) },
            new GatewayRequestUpsertStub(envId, "new") { StartTimestampUtc = Cutoff.AddDays(1), EndTimestampUtc = Cutoff.AddDays(2) },
        }, default);
        var newJob = Guid.NewGuid();
        await jobs.UpsertDetachedAsync(new[]
        {
            new TableauBackgroundJobUpsertStub(envId, Guid.NewGuid()) { EndTimestampUtc = Cutoff.AddDays(-1) },
            new TableauBackgroundJobUpsertStub(envId, newJob) { EndTimestampUtc = Cutoff.AddDays(1) },
        }, default);

        Assert.True(await requests.BulkDeleteOlderThanAsync(Cutoff, null, 60, default) >= 1);
        Assert.True(await jobs.BulkDeleteOlderThanAsync(Cutoff, null, 60, default) >= 1);

        var ctx = s.Session.Context;
        Assert.Equal(new[] { "new", "old-in-session" }, await ctx.Set<GatewayRequest>().Where(r => r.EnvironmentId == envId).Select(r => r.TableauRequestId).OrderBy(x => x).ToListAsync());
        Assert.Equal(newJob, await ctx.Set<TableauBackgroundJob>().Where(j => j.EnvironmentId == envId).Select(j => j.TableauJobLuid).SingleAsync());
    }

    [Fact]
    public async Task Stored_query_texts_are_kept_once_and_purged_when_no_execution_refers_to_them()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var repo = new TableauDataQueryRepository(s.Args, s.Helper, s.Factory);
        var upsert = new TableauDataQueryUpsert { EnvironmentId = envId, QueryText = "SELECT 1", DataSourceAttributes = "{}", ProtocolAttributes = "{}" };

        var first = Assert.Single(await repo.GetOrInsertAsync(new[] { upsert }, default));
        Assert.Equal(first.Id, Assert.Single(await repo.GetOrInsertAsync(new[] { upsert }, default)).Id);

        Assert.Equal(0, await repo.BulkDeleteForRequestsOlderThanAsync(DateTime.UtcNow.AddDays(-1), null, 60, default));
        Assert.True(await repo.BulkDeleteForRequestsOlderThanAsync(DateTime.UtcNow.AddMinutes(1), null, 60, default) >= 1);
        Assert.Null(await repo.GetByIdAsync(first.Id, default));
    }
}
