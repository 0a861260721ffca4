using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Tests;

[Collection(nameof(ServerDatabase))]
public class ChartQueryTests
{
    private static readonly DateTime T0 = new(2024, 3, 1, 10, 0, 0, DateTimeKind.Utc);
    private static readonly ChartDateRange Hour = new(T0, T0.AddHours(1));
    private readonly ServerDatabase _db;

    public ChartQueryTests(ServerDatabase db) => _db = db;

    private static void Value(MasterServiceSession s, Models.Server server, int seconds, decimal percentage, TableauProcess? process = null, int? core = null) =>
        s.Context.Add(new PerformanceValue { Server = server, Type = PerformanceValueType.Cpu, TimestampUtc = T0.AddSeconds(seconds), Percentage = percentage, TableauProcess = process, CpuCoreNumber = core });

    private static PerformanceValueRepository Repo(MasterServiceSession s) =>
        new(Seed.Args(s), PostgresQueryHelper.Instance, NullLogger<PerformanceValueRepository>.Instance);

    [Fact]
    public async Task Environment_cpu_chart_averages_server_values_per_tick()
    {
        using var s = _db.NewSession();
        var env = await Seed.EnvironmentAsync(s);
        var server = await Seed.ServerAsync(s, env.Id);
        Value(s, server, 5, 50);
        Value(s, server, 20, 70);
        Value(s, server, 290, 30);
        Value(s, server, 20, 99, core: 0);
        await s.SaveChangesAsync(CancellationToken.None);

        var chart = await Repo(s).GetChartDataAsync(env.Id, null, Hour, PerformanceValueType.Cpu, null!, 2, CancellationToken.None);

        Assert.Equal(new[] { (T0, 60m), (T0.AddMinutes(5), 30m) },
            chart.ValuesOverTime.Select(x => (x.Timestamp, x.Percentage!.Value)));
    }

    [Fact]
    public async Task Server_chart_with_process_types_keeps_one_series_per_type()
    {
        using var s = _db.NewSession();
        var env = await Seed.EnvironmentAsync(s);
        var server = await Seed.ServerAsync(s, env.Id);
        var vizql = new TableauProcess { Server = server, Type = TableauProcessType.VizQLServer };
        var backgrounder = new TableauProcess { Server = server, Type = TableauProcessType.Backgrounder };
        Value(s, server, 0, 10, vizql);
        Value(s, server, 0, 30, backgrounder);
        Value(s, server, 0, 90);
        await s.SaveChangesAsync(CancellationToken.None);

        var chart = await Repo(s).GetChartDataAsync(null, server.Id, Hour, PerformanceValueType.Cpu, null!, 2, CancellationToken.None,
            new HashSet<TableauProcessType> { TableauProcessType.VizQLServer, TableauProcessType.Backgrounder });

        Assert.Equal(20m, Assert.Single(chart.ValuesOverTime).Percentage);
        Assert.Equal(10m, Assert.Single(chart.ValuesOverTimeByProcessType[TableauProcessType.VizQLServer]).Percentage);
        Assert.Equal(30m, Assert.Single(chart.ValuesOverTimeByProcessType[TableauProcessType.Backgrounder]).Percentage);
    }

    [Fact]
    public async Task View_load_chart_by_environment_counts_requests_per_histogram_range()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var repo = new GatewayRequestRepository(s.Args, s.Helper, s.Factory, null!, null!);
        await repo.UpsertDetachedAsync(new[] { 1, 2, 8 }.Select(seconds => new GatewayRequestUpsertStub(envId, "load-" + seconds)
        {
            StartTimestampUtc = T0, EndTimestampUtc = T0.AddSeconds(seconds),
            RequestType = (byte)GatewayRequestType.ViewLoad, ViewRequestType = (byte)ViewRequestType.Load,
        }).ToList(), CancellationToken.None);
        var fast = new TimeSpanRange(TimeSpan.Zero, TimeSpan.FromSeconds(5), TimeSpanRangeType.InclusiveStart);
        var slow = new TimeSpanRange(TimeSpan.FromSeconds(5), TimeSpan.FromMinutes(1));

        var chart = await repo.GetViewLoadChartDataByEnvironmentAsync(envId, Hour, new[] { slow, fast }, Array.Empty<TimeSpan>(), null, CancellationToken.None);

        Assert.Equal(new[] { (fast, 2L), (slow, 1L) }, chart.TotalRequestsOverHistogramRange.Select(x => (x.DurationRange, x.TotalRequests)));
    }

    [Fact]
    public async Task View_load_chart_counts_requests_on_the_included_bound_only()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var repo = new GatewayRequestRepository(s.Args, s.Helper, s.Factory, null!, null!);
        await repo.UpsertDetachedAsync(new[] { 1, 1, 60 }.Select((seconds, i) => new GatewayRequestUpsertStub(envId, "bound-" + i)
        {
            StartTimestampUtc = T0, EndTimestampUtc = T0.AddSeconds(seconds),
            RequestType = (byte)GatewayRequestType.ViewLoad, ViewRequestType = (byte)ViewRequestType.Load,
        }).ToList(), CancellationToken.None);
        var fast = new TimeSpanRange(TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(5), TimeSpanRangeType.InclusiveStart);
        var slow = new TimeSpanRange(TimeSpan.FromSeconds(5), TimeSpan.FromMinutes(1), TimeSpanRangeType.InclusiveEnd);

        var chart = await repo.GetViewLoadChartDataByEnvironmentAsync(envId, Hour, new[] { fast, slow }, Array.Empty<TimeSpan>(), null, CancellationToken.None);

        Assert.Equal(new[] { (fast, 2L), (slow, 1L) }, chart.TotalRequestsOverHistogramRange.Select(x => (x.DurationRange, x.TotalRequests)));
    }

    [Fact]
    public async Task Background_job_chart_counts_running_jobs_per_tick()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var repo = new TableauBackgroundJobRepository(NullLogger.Instance, NoopMetricsLogger.Instance, s.Args, s.Helper, s.Factory);
        await repo.UpsertDetachedAsync(new[]
        {
            new TableauBackgroundJobUpsertStub(envId, Guid.NewGuid())
            {
                Name = "Refresh", Type = (int)TableauBackgroundJobType.ExtractRefresh, Status = (int)TableauBackgroundJobStatus.Finished,
                StartTimestampUtc = T0.AddSeconds(10), EndTimestampUtc = T0.AddSeconds(150),
            },
        }, default);

        var chart = await repo.GetConcurrentJobChartDataAsync(envId, Hour, Array.Empty<TimeSpanRange>(), default);

        Assert.Equal(new decimal?[] { 1, 1, 0, 0 }, chart.RunningJobsTicks.Take(4).Select(x => x.Value));
    }

    [Fact]
    public async Task Extract_health_by_site_counts_content_that_starts_within_the_last_rewritten_hour()
    {
        using var s = _db.NewSession();
        var env = await Seed.EnvironmentAsync(s);
        var workbook = new TableauWorkbook { Name = "w", ContentUrl = "w", Site = new TableauSite { EnvironmentId = env.Id, Name = "s", ContentUrl = "s" } };
        var threshold = new ExtractHealthThreshold { EnvironmentId = env.Id };
        s.Context.AddRange(workbook, threshold);
        s.Context.Add(new ExtractHealthByContent { Workbook = workbook, Threshold = threshold, State = ExtractHealthThresholdState.Red, StartedAt = T0.AddMinutes(150) });
        await s.SaveChangesAsync(CancellationToken.None);

        await new ExtractHealthBySiteRepository(Seed.Args(s), PostgresQueryHelper.Instance)
            .RewriteRowsAsync(new HashSet<long> { workbook.SiteId }, T0.AddMinutes(30), T0.AddMinutes(130), TimeSpan.FromMinutes(1), CancellationToken.None);

        var rows = await s.Context.Set<ExtractHealthBySite>().AsNoTracking().Where(x => x.SiteId == workbook.SiteId).OrderBy(x => x.StartedAt).ToListAsync();
        Assert.Equal(new[] { (T0, 0), (T0.AddHours(1), 0), (T0.AddHours(2), 1) }, rows.Select(x => (x.StartedAt, x.TotalRed)));
    }
}
