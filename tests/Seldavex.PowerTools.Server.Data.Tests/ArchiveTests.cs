using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Data.Archive;
using Seldavex.PowerTools.Server.Data.Repositories;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Tests;

[Collection(nameof(ServerDatabase))]
public class ArchiveTests
{
    private static readonly DateTime Cutoff = new(2023, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    private readonly ServerDatabase _db;

    public ArchiveTests(ServerDatabase db) => _db = db;

    [Fact]
    public async Task Requests_older_than_the_date_are_selected_once_and_not_again_after_confirming()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        await new GatewayRequestRepository(s.Args, s.Helper, s.Factory, null, null).UpsertDetachedAsync(new[]
        {
            new GatewayRequestUpsertStub(envId, "old") { StartTimestampUtc = Cutoff.AddDays(-2), EndTimestampUtc = Cutoff.AddDays(-1), Url = "/views/old" },
            new GatewayRequestUpsertStub(envId, "new") { StartTimestampUtc = Cutoff.AddDays(1), EndTimestampUtc = Cutoff.AddDays(2) },
        }, default);
        var selector = new GatewayRequestArchiveSelector(s.Session, Clock.Default, s.Helper);

        var result = await selector.SelectDataAsync(Cutoff, default);
        var row = Assert.Single(result.Rows.Cast<GatewayRequestArchiveRow>(), r => r.PtsEnvironmentId == envId);
        Assert.Equal(("old", "/views/old"), (row.TableauRequestId, row.RequestUrl));
        await result.ConfirmArchivedAsync(default);

        var again = await selector.SelectDataAsync(Cutoff, default);
        Assert.DoesNotContain(again.Rows.Cast<GatewayRequestArchiveRow>(), r => r.PtsEnvironmentId == envId);
    }

    [Fact]
    public async Task An_archived_request_is_selected_again_when_its_environment_changes()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        await new GatewayRequestRepository(s.Args, s.Helper, s.Factory, null, null).UpsertDetachedAsync(new[]
        {
            new GatewayRequestUpsertStub(envId, "old") { StartTimestampUtc = Cutoff.AddDays(-2), EndTimestampUtc = Cutoff.AddDays(-1) },
        }, default);
        var selector = new GatewayRequestArchiveSelector(s.Session, Clock.Default, s.Helper);
        await (await selector.SelectDataAsync(Cutoff, default)).ConfirmArchivedAsync(default);

        var env = await s.Session.Context.Set<Models.ServerEnvironment>().FindAsync(envId);
        env!.Name = "Renamed";
        await s.Session.Context.SaveChangesAsync();

        var again = await selector.SelectDataAsync(Cutoff, default);
        Assert.Equal("Renamed", Assert.Single(again.Rows.Cast<GatewayRequestArchiveRow>(), r => r.PtsEnvironmentId == envId).EnvironmentName);
    }

    [Fact]
    public async Task A_request_of_a_summarised_session_is_archived_with_the_session_times_and_durations()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var sessionId = await s.NewSessionAsync(envId, "S-archive");
        var t0 = Cutoff.AddDays(-2);
        await new GatewayRequestRepository(s.Args, s.Helper, s.Factory, null, null).UpsertDetachedAsync(new[]
        {
            new GatewayRequestUpsertStub(envId, "first") { StartTimestampUtc = t0, EndTimestampUtc = t0.AddSeconds(2), VizQLSessionId = sessionId },
            new GatewayRequestUpsertStub(envId, "second") { StartTimestampUtc = t0.AddSeconds(5), EndTimestampUtc = t0.AddSeconds(9), VizQLSessionId = sessionId },
        }, default);
        await new GatewayRequestSessionLevelJournalRepository(s.Args, s.Helper, NoopMetricsLogger.Instance)
            .AggregateAndDeleteProcessedEntriesAsync(TimeSpan.FromMinutes(1), default);
        var session = await s.Session.Context.Set<Models.VizQLSession>().FindAsync(sessionId);
        session!.InitialLoadEndTimestampUtc = t0.AddSeconds(2);
        await s.Session.Context.SaveChangesAsync();

        var result = await new GatewayRequestArchiveSelector(s.Session, Clock.Default, s.Helper).SelectDataAsync(Cutoff, default);

        var row = Assert.Single(result.Rows.Cast<GatewayRequestArchiveRow>(), r => r.PtsEnvironmentId == envId && r.TableauRequestId == "first");
        Assert.Equal((t0, t0.AddSeconds(9), TimeSpan.FromSeconds(9), TimeSpan.FromSeconds(2)),
            (row.VizQLSessionStartTimestampUtc, row.VizQLSessionEndTimestampUtc, row.VizQLSessionDuration, row.VizQLSessionInitialLoadDuration));
    }

    [Fact]
    public async Task Confirming_an_empty_selection_marks_nothing()
    {
        using var s = new SqlSession(_db);
        var result = await new GatewayRequestArchiveSelector(s.Session, Clock.Default, s.Helper).SelectDataAsync(DateTime.MinValue, default);

        Assert.Equal(0, result.RowCount);
        await result.ConfirmArchivedAsync(default);
    }
}
