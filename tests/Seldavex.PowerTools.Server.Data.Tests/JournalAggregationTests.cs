using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.Extensions.Logging.Abstractions;
using Npgsql;
using Seldavex.PowerTools.Server.Data.Postgres;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Repositories;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Tests;

[Collection(nameof(ServerDatabase))]
public class JournalAggregationTests
{
    private readonly ServerDatabase _db;

    public JournalAggregationTests(ServerDatabase db) => _db = db;

    [Fact]
    public async Task Journal_entries_of_a_session_aggregate_into_its_summary_and_are_removed()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var sessionId = await s.NewSessionAsync(envId, "S-1");
        var requests = new GatewayRequestRepository(s.Args, s.Helper, s.Factory, null, null);
        var t0 = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        await requests.UpsertDetachedAsync(new[]
        {
            new GatewayRequestUpsertStub(envId, "r1") { StartTimestampUtc = t0, EndTimestampUtc = t0.AddSeconds(2), VizQLSessionId = sessionId, TableauUsername = "alice" },
            new GatewayRequestUpsertStub(envId, "r2") { StartTimestampUtc = t0.AddSeconds(5), EndTimestampUtc = t0.AddSeconds(6), VizQLSessionId = sessionId },
        }, default);

        await new GatewayRequestSessionLevelJournalRepository(s.Args, s.Helper, NoopMetricsLogger.Instance)
            .AggregateAndDeleteProcessedEntriesAsync(TimeSpan.FromMinutes(1), default);

        var summary = await s.Session.Context.Set<VizQLSessionSummary>().AsNoTracking().SingleAsync(x => x.Id == sessionId);
        Assert.Equal(2, summary.RequestCount);
        Assert.Equal(3000m, summary.RequestDurationSum);
        Assert.Equal(6000m, summary.SessionDuration);
        Assert.Equal("alice", summary.TableauUsername);
        Assert.False(await s.Session.Context.Set<GatewayRequestSessionLevelJournal>().AnyAsync(j => j.VizQLSessionId == sessionId));
    }

    [Fact]
    public async Task A_later_batch_with_an_earlier_request_keeps_the_latest_request_start()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var sessionId = await s.NewSessionAsync(envId, "S-2");
        var requests = new GatewayRequestRepository(s.Args, s.Helper, s.Factory, null, null);
        var journal = new GatewayRequestSessionLevelJournalRepository(s.Args, s.Helper, NoopMetricsLogger.Instance);
        var t0 = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        await requests.UpsertDetachedAsync(new[]
        {
            new GatewayRequestUpsertStub(envId, "r1") { StartTimestampUtc = t0, EndTimestampUtc = t0.AddSeconds(2), VizQLSessionId = sessionId },
            new GatewayRequestUpsertStub(envId, "r2") { StartTimestampUtc = t0.AddSeconds(10), EndTimestampUtc = t0.AddSeconds(11), VizQLSessionId = sessionId },
        }, default);
        await journal.AggregateAndDeleteProcessedEntriesAsync(TimeSpan.FromMinutes(1), default);

        await requests.UpsertDetachedAsync(new[]
        {
            new GatewayRequestUpsertStub(envId, "r3") { StartTimestampUtc = t0.AddSeconds(5), EndTimestampUtc = t0.AddSeconds(6), VizQLSessionId = sessionId },
        }, default);
        await journal.AggregateAndDeleteProcessedEntriesAsync(TimeSpan.FromMinutes(1), default);

        var summary = await s.Session.Context.Set<VizQLSessionSummary>().AsNoTracking().SingleAsync(x => x.Id == sessionId);
        Assert.Equal(3, summary.RequestCount);
        Assert.Equal(t0.AddSeconds(10), summary.LatestRequestStartTimestampUtc);
    }

    [Fact]
    public async Task Deleting_the_longest_request_of_a_view_recomputes_its_summary_once_to_the_millisecond()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var view = new TableauView { Name = "v", ContentUrlViewSegment = "v", Workbook = new TableauWorkbook { Name = "w", ContentUrl = "w", Site = new TableauSite { EnvironmentId = envId, Name = "s", ContentUrl = "s" } } };
        s.Session.Context.Add(view);
        await s.Session.SaveChangesAsync(default);
        var journal = new GatewayRequestViewLevelJournalRepository(s.Args, s.Helper, NoopMetricsLogger.Instance);
        var t0 = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        var stored = await new GatewayRequestRepository(s.Args, s.Helper, s.Factory, null, null).UpsertDetachedAsync(new[]
        {
            new GatewayRequestUpsertStub(envId, "long") { StartTimestampUtc = t0, EndTimestampUtc = t0.AddMilliseconds(2500), TableauViewId = view.Id },
            new GatewayRequestUpsertStub(envId, "short") { StartTimestampUtc = t0, EndTimestampUtc = t0.AddMilliseconds(1500), TableauViewId = view.Id },
        }, default);
        await journal.AggregateAndDeleteProcessedEntriesAsync(TimeSpan.FromMinutes(1), default);

        await s.Session.Context.Database.ExecuteSqlRawAsync(@"delete from gatewayrequest where ""Id"" = {0}", stored.Single(r => r.TableauRequestId == "long").Id);
        await journal.AggregateAndDeleteProcessedEntriesAsync(TimeSpan.FromMinutes(1), default);
        await journal.AggregateAndDeleteProcessedEntriesAsync(TimeSpan.FromMinutes(1), default);

        var summary = await s.Session.Context.Set<TableauViewSummary>().AsNoTracking().SingleAsync(x => x.Id == view.Id);
        Assert.Equal((1L, 1500m, TimeSpan.FromMilliseconds(1500)), (summary.RequestCount, summary.RequestDurationSum, summary.LongestRequestDuration));
    }

    [Fact]
    public async Task Extract_refresh_journal_entries_are_aggregated_again_on_the_same_connection()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var workbook = new TableauWorkbook { Name = "w", ContentUrl = "w", Site = new TableauSite { EnvironmentId = envId, Name = "s", ContentUrl = "s" } };
        s.Session.Context.Add(workbook);
        await s.Session.SaveChangesAsync(default);
        var journal = new TableauBackgroundJobExtractRefreshLevelJournalRepository(s.Args, s.Helper, NoopMetricsLogger.Instance);

        await s.Session.UseOpenConnectionAsync(async _ =>
        {
            foreach (var seconds in new[] { 3, 5 })
            {
                s.Session.Context.Add(new TableauBackgroundJobExtractRefreshLevelJournal { WorkbookId = workbook.Id, Duration = TimeSpan.FromSeconds(seconds), Action = AggregationAction.Increment });
                await s.Session.SaveChangesAsync(default);
                await journal.AggregateAndDeleteProcessedEntries(TimeSpan.FromMinutes(1), default);
            }
        }, default);

        var summary = await s.Session.Context.Set<ExtractRefreshSummary>().AsNoTracking().SingleAsync(x => x.WorkbookId == workbook.Id);
        Assert.Equal((2L, 8000m), (summary.DurationCount, summary.DurationSum));
    }

    [Fact]
    public async Task A_user_name_that_arrives_after_its_request_reaches_the_session_summary()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var sessionId = await s.NewSessionAsync(envId, "S-3");
        var requests = new GatewayRequestRepository(s.Args, s.Helper, s.Factory, null, null);
        var journal = new GatewayRequestSessionLevelJournalRepository(s.Args, s.Helper, NoopMetricsLogger.Instance);
        var t0 = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        await requests.UpsertDetachedAsync(new[]
        {
            new GatewayRequestUpsertStub(envId, "r1") { StartTimestampUtc = t0, EndTimestampUtc = t0.AddSeconds(2), VizQLSessionId = sessionId },
        }, default);
        await journal.AggregateAndDeleteProcessedEntriesAsync(TimeSpan.FromMinutes(1), default);

        await requests.UpsertDetachedAsync(new[]
        {
            new GatewayRequestUpsertStub(envId, "r1") { StartTimestampUtc = t0, TableauUsername = "alice" },
        }, default);
        await journal.AggregateAndDeleteProcessedEntriesAsync(TimeSpan.FromMinutes(1), default);

        var summary = await s.Session.Context.Set<VizQLSessionSummary>().AsNoTracking().SingleAsync(x => x.Id == sessionId);
        Assert.Equal(1, summary.RequestCount);
        Assert.Equal("alice", summary.TableauUsername);
    }

    [Fact]
    public async Task Moving_a_request_to_another_session_recomputes_the_latest_request_start_of_the_old_one()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var oldSession = await s.NewSessionAsync(envId, "S-4");
        var newSession = await s.NewSessionAsync(envId, "S-5");
        var requests = new GatewayRequestRepository(s.Args, s.Helper, s.Factory, null, null);
        var journal = new GatewayRequestSessionLevelJournalRepository(s.Args, s.Helper, NoopMetricsLogger.Instance);
        var t0 = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        await requests.UpsertDetachedAsync(new[] { 0, 10, 20 }.Select(sec =>
            new GatewayRequestUpsertStub(envId, "r" + sec) { StartTimestampUtc = t0.AddSeconds(sec), EndTimestampUtc = t0.AddSeconds(sec + 1), VizQLSessionId = oldSession }).ToArray(), default);
        await journal.AggregateAndDeleteProcessedEntriesAsync(TimeSpan.FromMinutes(1), default);

        await requests.UpsertDetachedAsync(new[]
        {
            new GatewayRequestUpsertStub(envId, "r20") { StartTimestampUtc = t0.AddSeconds(20), OverwriteVizQLSessionId = newSession },
        }, default);
        await journal.AggregateAndDeleteProcessedEntriesAsync(TimeSpan.FromMinutes(1), default);

        var summary = await s.Session.Context.Set<VizQLSessionSummary>().AsNoTracking().SingleAsync(x => x.Id == oldSession);
        Assert.Equal((2L, t0.AddSeconds(10)), (summary.RequestCount, summary.LatestRequestStartTimestampUtc));
    }

    [Fact]
    public void After_rolling_back_the_session_level_aggregation_its_restored_procedure_adds_and_recomputes_session_totals()
    {
        var cs = new NpgsqlConnectionStringBuilder(_db.Info.BuildConnectionString()) { Database = "pt_server_data_test_" + Guid.NewGuid().ToString("N") }.ConnectionString;
        using var context = new PostgresMasterServiceDbContext(new DbContextOptionsBuilder<PostgresMasterServiceDbContext>().UseNpgsql(cs).Options, NullLogger.Instance);
        var migrator = context.GetService<IMigrator>();
        try
        {
            migrator.Migrate("20210303211608_UpdateGatewayRequestSessionLevelAggregation");
            migrator.Migrate("20210211205840_Add_GatewayRequest_TableauRequestId_Unique_Index");
            const string request = @"insert into gatewayrequest (""ServerId"", ""TableauRequestId"", ""Url"", ""HttpMethod"", ""StartTimestampUtc"", ""EndTimestampUtc"", ""Port"", ""RequestContentLength"", ""RequestType"", ""ResponseCode"", ""ResponseContentLength"", ""ViewRequestType"", ""VizQLRequestType"", ""VizQLSessionId"") values ";
            const string aggregate = @"call aggregate_gatewayrequestjournalentries_vizqlsessionsummary(null);";
            context.Database.ExecuteSqlRaw(@"
insert into serverenvironment (""Id"", ""Name"", ""GatewayUrl"", ""CurrentTableauVersion"") values (1, 'e', 'http://localhost', 0);
insert into server (""Id"", ""ServerEnvironmentId"", ""Name"", ""HostName"", ""ColorPaletteIndex"", ""CurrentTableauPlatform"", ""IsPrimary"") values (1, 1, 's', 's', 0, 0, true);
insert into vizqlsession (""Id"", ""EnvironmentId"", ""VizQLSessionId"", ""Type"") values (1, 1, 'A', 1), (2, 1, 'B', 1);
" + request + @"(1, 'r1', '/', 'GET', '2024-01-02 03:04:00', '2024-01-02 03:04:01', 80, 0, 0, 200, 0, 0, 0, 1), (1, 'r2', '/', 'GET', '2024-01-02 03:04:10', '2024-01-02 03:04:12', 80, 0, 0, 200, 0, 0, 0, 1),
    (1, 'r5', '/', 'GET', '2024-01-02 03:04:01', '2024-01-02 03:04:02', 80, 0, 0, 200, 0, 0, 0, 2);
" + aggregate + request + @"(1, 'r3', '/', 'GET', '2024-01-02 03:04:20', '2024-01-02 03:04:23', 80, 0, 0, 200, 0, 0, 0, 1), (1, 'r4', '/', 'GET', '2024-01-02 03:04:05', '2024-01-02 03:04:09', 80, 0, 0, 200, 0, 0, 0, 1);
" + aggregate + @"
update gatewayrequest set ""VizQLSessionId"" = 2 where ""TableauRequestId"" in ('r3', 'r4');
" + aggregate);

            var rows = context.Database.SqlQueryRaw<string>(@"select concat_ws('|', ""Id"", ""RequestCount"", ""RequestDurationSum""::bigint, ""LatestRequestStartTimestampUtc"") as ""Value"" from vizqlsessionsummary
union all select 'journal|' || count(*) from gatewayrequestsessionleveljournal order by 1").ToList();
            Assert.Equal(new[] { "1|2|3000|2024-01-02 03:04:10+00", "2|3|8000|2024-01-02 03:04:20+00", "journal|0" }, rows);
        }
        finally
        {
            NpgsqlConnection.ClearAllPools();
            context.Database.EnsureDeleted();
        }
    }
}
