using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Repositories;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Tests;

[Collection(nameof(ServerDatabase))]
public class BackgroundJobUpsertTests
{
    private readonly ServerDatabase _db;

    public BackgroundJobUpsertTests(ServerDatabase db) => _db = db;

    [Fact]
    public async Task Upserting_a_job_twice_updates_the_one_row()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var repo = new TableauBackgroundJobRepository(NullLogger.Instance, NoopMetricsLogger.Instance, s.Args, s.Helper, s.Factory);
        var luid = Guid.NewGuid();
        var start = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);

        var first = Assert.Single(await repo.UpsertDetachedAsync(new[]
        {
            new TableauBackgroundJobUpsertStub(envId, luid)
            {
                Name = "Refresh Sales", Type = (int)TableauBackgroundJobType.ExtractRefresh,
                Status = (int)TableauBackgroundJobStatus.Running, StartTimestampUtc = start,
            },
        }, default));
        var second = Assert.Single(await repo.UpsertDetachedAsync(new[]
        {
            new TableauBackgroundJobUpsertStub(envId, luid) { Status = (int)TableauBackgroundJobStatus.Finished, EndTimestampUtc = start.AddMinutes(1) },
        }, default));

        Assert.Equal(first.Id, second.Id);
        Assert.Equal("Refresh Sales", second.Name);
        Assert.Equal(TableauBackgroundJobType.ExtractRefresh, second.Type);
        Assert.Equal(TableauBackgroundJobStatus.Finished, second.Status);
        Assert.Equal(start.AddMinutes(1), second.EndTimestampUtc);
    }

    [Fact]
    public async Task Two_jobs_of_one_new_task_in_a_batch_share_the_task_row()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var repo = new TableauBackgroundJobRepository(NullLogger.Instance, NoopMetricsLogger.Instance, s.Args, s.Helper, s.Factory);
        var taskLuid = Guid.NewGuid();

        var jobs = await repo.UpsertDetachedAsync(new[]
        {
            new TableauBackgroundJobUpsertStub(envId, Guid.NewGuid()) { TableauTaskId = 7, TableauTaskLuid = taskLuid },
            new TableauBackgroundJobUpsertStub(envId, Guid.NewGuid()) { TableauTaskId = 7, TableauTaskLuid = taskLuid },
        }, default);

        Assert.Equal(2, jobs.Length);
        Assert.NotNull(jobs[0].TaskId);
        Assert.All(jobs, j => Assert.Equal(jobs[0].TaskId, j.TaskId));
    }

    [Fact]
    public async Task The_slowest_refresh_of_each_entity_names_its_own_job()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var otherEnvId = s.NewEnvironment();
        var repo = new TableauBackgroundJobRepository(NullLogger.Instance, NoopMetricsLogger.Instance, s.Args, s.Helper, s.Factory);
        var start = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);

        async Task<long> RefreshAsync(int env, int entityId, string name)
        {
            var job = Assert.Single(await repo.UpsertDetachedAsync(new[] { new TableauBackgroundJobUpsertStub(env, Guid.NewGuid()) { StartTimestampUtc = start, EndTimestampUtc = start.AddMinutes(1) } }, default));
            var workbook = new TableauWorkbook { Name = name, ContentUrl = name, Site = new TableauSite { EnvironmentId = env, Name = name, ContentUrl = name } };
            s.Session.Context.Add(new ExtractRefresh { JobId = job.Id, Workbook = workbook, TableauEntityType = ExtractRefreshEntityType.Workbook, TableauEntityId = entityId, TableauEntityName = name });
            await s.Session.SaveChangesAsync(default);
            return job.Id;
        }

        // Equally long refreshes: one of the same entity in another environment, then one per entity.
        await RefreshAsync(otherEnvId, 1, "A");
        var a = await RefreshAsync(envId, 1, "A");
        var b = await RefreshAsync(envId, 2, "B");

        var slowest = await new ExtractRefreshRepository(s.Args, s.Helper).GetSlowestAsync(envId, null, 10, default);

        Assert.Equal(new[] { ("A", a), ("B", b) }, slowest.Select(x => (x.TableauEntityName, x.MaximumMillisecondsId)).OrderBy(x => x.TableauEntityName));
    }

    [Fact]
    public async Task A_refresh_running_during_the_summary_rebuild_is_counted_once_when_it_finishes()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var repo = new TableauBackgroundJobRepository(NullLogger.Instance, NoopMetricsLogger.Instance, s.Args, s.Helper, s.Factory);
        var start = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        var workbook = new TableauWorkbook { Name = "w", ContentUrl = "w", Site = new TableauSite { EnvironmentId = envId, Name = "s", ContentUrl = "s" } };
        var running = Guid.NewGuid();
        foreach (var (luid, end) in new[] { (Guid.NewGuid(), (DateTime?)start.AddMinutes(1)), (running, null) })
        {
            var job = Assert.Single(await repo.UpsertDetachedAsync(new[] { new TableauBackgroundJobUpsertStub(envId, luid) { StartTimestampUtc = start, EndTimestampUtc = end } }, default));
            s.Session.Context.Add(new ExtractRefresh { JobId = job.Id, Workbook = workbook, TableauEntityType = ExtractRefreshEntityType.Workbook, TableauEntityId = 1, TableauEntityName = "w" });
            await s.Session.SaveChangesAsync(default);
        }

        await new ExtractRefreshSummaryRepository(s.Args, s.Helper).RebuildSummaryTable(60);
        await repo.UpsertDetachedAsync(new[] { new TableauBackgroundJobUpsertStub(envId, running) { EndTimestampUtc = start.AddMinutes(2) } }, default);
        await new TableauBackgroundJobExtractRefreshLevelJournalRepository(s.Args, s.Helper, NoopMetricsLogger.Instance).AggregateAndDeleteProcessedEntries(TimeSpan.FromMinutes(1), default);

        var summary = await s.Session.Context.Set<ExtractRefreshSummary>().AsNoTracking().SingleAsync(x => x.WorkbookId == workbook.Id);
        Assert.Equal(2L, summary.DurationCount);
    }
}
