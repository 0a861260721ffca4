using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Queries.Postgres;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Tests;

[Collection(nameof(ServerDatabase))]
public class GatewayRequestUpsertTests
{
    private readonly ServerDatabase _db;

    public GatewayRequestUpsertTests(ServerDatabase db) => _db = db;

    [Fact]
    public async Task Upserting_a_request_twice_updates_the_one_row()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var repo = new GatewayRequestRepository(s.Args, s.Helper, s.Factory, null, null);
        var start = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);

        var first = await repo.UpsertDetachedAsync(new[] { new GatewayRequestUpsertStub(envId, "req-1") { StartTimestampUtc = start, Url = "/views/a" } }, default);
        var second = await repo.UpsertDetachedAsync(new[] { new GatewayRequestUpsertStub(envId, "req-1") { EndTimestampUtc = start.AddSeconds(2), ResponseCode = 200 } }, default);

        var row = Assert.Single(second);
        Assert.Equal(Assert.Single(first).Id, row.Id);
        Assert.Equal("/views/a", row.Url);
        Assert.Equal(200, row.ResponseCode);
        Assert.Equal(start.AddSeconds(2), row.EndTimestampUtc);
        Assert.Equal(1, await s.Session.Context.Set<Models.ServerMonitoring.GatewayRequest>().CountAsync(r => r.EnvironmentId == envId));
    }

    [Fact]
    public async Task A_stub_without_start_updates_the_duplicate_nearest_its_hint_or_else_the_latest()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var repo = new GatewayRequestRepository(s.Args, s.Helper, s.Factory, null, null);
        var t0 = new DateTime(2024, 1, 2, 3, 0, 0, DateTimeKind.Utc);
        await repo.UpsertDetachedAsync(new[] { new GatewayRequestUpsertStub(envId, "dup") { StartTimestampUtc = t0 } }, default);
        await repo.UpsertDetachedAsync(new[] { new GatewayRequestUpsertStub(envId, "dup") { StartTimestampUtc = t0.AddHours(1) } }, default);

        await repo.UpsertDetachedAsync(new[] { new GatewayRequestUpsertStub(envId, "dup", t0.AddMinutes(1)) { ResponseCode = 500 } }, default);
        var rows = await repo.UpsertDetachedAsync(new[] { new GatewayRequestUpsertStub(envId, "dup") { ResponseCode = 404 } }, default);

        Assert.Equal(new int?[] { 500, 404 }, rows.OrderBy(r => r.StartTimestampUtc).Select(r => r.ResponseCode));
    }

    [Fact]
    public async Task Staging_rows_that_find_no_view_or_no_request_are_left_and_the_passes_end()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var view = new Models.TableauView { Name = "Sales", ContentUrlViewSegment = "Sales", Workbook = new Models.TableauWorkbook { Name = "wb", ContentUrl = "wb", Site = new Models.TableauSite { EnvironmentId = envId, Name = "site", ContentUrl = "site" } } };
        s.Session.Context.Add(view);
        await s.Session.SaveChangesAsync(default);
        var request = Assert.Single(await new GatewayRequestRepository(s.Args, s.Helper, s.Factory, null, null).UpsertDetachedAsync(new[] { new GatewayRequestUpsertStub(envId, "linked") { StartTimestampUtc = DateTime.UtcNow } }, default));
        var staging = new TempRequestViewRepository(s.Args, s.Helper, s.Factory);
        // Inserted one by one, so the rows left behind hold the lowest ids.
        foreach (var (requestId, viewName) in new[] { ("no-view", "Other"), ("no-request", "Sales"), ("linked", "Sales") })
        {
            await staging.UpsertAsync(new[] { new TempRequestViewUpsert(envId, requestId, DateTime.UtcNow, "site", "site", "wb", null!, viewName, null) }, default);
        }

        using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(30));
        await staging.UpdateTableauViewIdsAsync(cts.Token);
        await staging.UpdateAllGatewayRequestsAsync(cts.Token);

        Assert.Equal(view.Id, (await s.Session.Context.Set<Models.ServerMonitoring.GatewayRequest>().AsNoTracking().SingleAsync(r => r.Id == request.Id)).TableauViewId);
        Assert.Equal(new[] { "no-request", "no-view" }, await s.Session.Context.Set<Models.ServerMonitoring.TempRequestView>().Where(t => t.ServerEnvironmentId == envId).Select(t => t.TableauRequestId).OrderBy(x => x).ToListAsync());
    }
}

/// <summary>A session on the test database with what the raw-SQL repositories are built from.</summary>
internal sealed class SqlSession : IDisposable
{
    public SqlSession(ServerDatabase db)
    {
        Session = db.NewSession();
        Args = new DbContextRepositoryArgs<MasterServiceSession>(Session, NullLogger.Instance);
        Factory = new PostgresQueryFactory(Session.Context, Helper);
    }

    public MasterServiceSession Session { get; }
    public IDbContextRepositoryArgs Args { get; }
    public IQueryHelper Helper => PostgresQueryHelper.Instance;
    public PostgresQueryFactory Factory { get; }

    /// <summary>Adds an environment row and returns its id.</summary>
    public int NewEnvironment()
    {
        var id = Guid.NewGuid().ToString("N");
        return Session.Context.Database.SqlQuery<int>($@"insert into serverenvironment (""Identifier"", ""Name"", ""GatewayUrl"", ""CurrentTableauVersion"")
            values ({id[..16]}, {id}, 'http://localhost', 0) returning ""Id""").AsEnumerable().Single();
    }

    /// <summary>Adds a VizQL session through its repository and returns its id.</summary>
    public async Task<long> NewSessionAsync(int envId, string sessionId) =>
        (await new VizQLSessionRepository(Args, Helper, Factory, NoopMetricsLogger.Instance, Clock.Default)
            .UpsertAndGetStubIdAsync(new[] { new VizQLSessionRepository.VizqlSessionUpsertStub(envId, sessionId, VizQLSessionType.ViewServer) }, default))
        .Single().Id;

    public void Dispose() => Session.Dispose();
}
