using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Npgsql;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;
using Stub = Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.VizQLSessionRepository.VizqlSessionUpsertStub;

namespace Seldavex.PowerTools.Server.Data.Tests;

[Collection(nameof(ServerDatabase))]
public class VizQLSessionUpsertTests
{
    private readonly ServerDatabase _db;

    public VizQLSessionUpsertTests(ServerDatabase db) => _db = db;

    [Fact]
    public async Task Upserting_sessions_links_children_to_parents_and_keeps_one_row_per_session()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var repo = new VizQLSessionRepository(s.Args, s.Helper, s.Factory, NoopMetricsLogger.Instance, Clock.Default);

        var first = await repo.UpsertAndGetStubIdAsync(new[]
        {
            new Stub(envId, "PARENT-1", VizQLSessionType.ViewServer),
            new Stub(envId, "CHILD-1", null, parentVizqlSessionId: "PARENT-1"),
        }, default);
        var parent = first.Single(x => x.VizQLSessionId == "PARENT-1");
        Assert.Equal(parent.Id, first.Single(x => x.VizQLSessionId == "CHILD-1").ParentVizQLSessionId);

        var again = Assert.Single(await repo.UpsertAndGetStubIdAsync(new[] { new Stub(envId, "parent-1", null) }, default));
        Assert.Equal(parent.Id, again.Id);
        Assert.Equal(VizQLSessionType.ViewServer, again.Type);
    }

    [Fact]
    public async Task Upserting_a_grandchild_before_its_parent_links_each_session_once()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var repo = new VizQLSessionRepository(s.Args, s.Helper, s.Factory, NoopMetricsLogger.Instance, Clock.Default);

        var rows = await repo.UpsertAndGetStubIdAsync(new[]
        {
            new Stub(envId, "ROOT-1", VizQLSessionType.ViewServer),
            new Stub(envId, "GRANDCHILD-1", null, parentVizqlSessionId: "CHILD-1"),
            new Stub(envId, "CHILD-1", null, parentVizqlSessionId: "ROOT-1"),
        }, default);

        Assert.Equal(new[] { "CHILD-1", "GRANDCHILD-1", "ROOT-1" }, rows.Select(x => x.VizQLSessionId).OrderBy(x => x));
        var child = rows.Single(x => x.VizQLSessionId == "CHILD-1");
        Assert.Equal(rows.Single(x => x.VizQLSessionId == "ROOT-1").Id, child.ParentVizQLSessionId);
        Assert.Equal(child.Id, rows.Single(x => x.VizQLSessionId == "GRANDCHILD-1").ParentVizQLSessionId);
    }

    [Fact]
    public async Task Upserting_a_stub_without_a_type_keeps_the_stored_type()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var repo = new VizQLSessionRepository(s.Args, s.Helper, s.Factory, NoopMetricsLogger.Instance, Clock.Default);
        var stored = Assert.Single(await repo.UpsertAndGetStubIdAsync(new[] { new Stub(envId, "VIEW-1", VizQLSessionType.ViewServer) }, default));

        await repo.UpsertAndGetStubIdAsync(new[] { new Stub(envId, "VIEW-1", null) }, default);

        Assert.Equal(VizQLSessionType.ViewServer, await s.Session.Context.Set<VizQLSession>().AsNoTracking().Where(x => x.Id == stored.Id).Select(x => x.Type).SingleAsync());
    }

    [Fact]
    public async Task A_failing_upsert_with_metrics_on_throws_its_own_error()
    {
        using var s = new SqlSession(_db);
        var repo = new VizQLSessionRepository(s.Args, s.Helper, s.Factory, DispatchProxy.Create<IMetricsLogger, MetricsOn>(), Clock.Default);

        await Assert.ThrowsAsync<PostgresException>(() => repo.UpsertAndGetStubIdAsync(new[] { new Stub(-1, "NO-ENVIRONMENT", VizQLSessionType.ViewServer) }, default));
    }

    public class MetricsOn : DispatchProxy
    {
        protected override object? Invoke(MethodInfo? method, object?[]? args) => method?.Name == nameof(IMetricsLogger.IsEnabled) ? true : null;
    }
}
