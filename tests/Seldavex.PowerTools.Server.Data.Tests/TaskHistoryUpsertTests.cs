using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Tests;

[Collection(nameof(ServerDatabase))]
public class TaskHistoryUpsertTests
{
    private static readonly DateTime T0 = new(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    private readonly ServerDatabase _db;
    private readonly Guid _scheduleLuid = Guid.NewGuid();
    private readonly Guid _taskLuid = Guid.NewGuid();

    public TaskHistoryUpsertTests(ServerDatabase db) => _db = db;

    [Fact]
    public async Task Schedule_and_task_history_upserts_link_the_task_to_its_schedule()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var tasks = new TableauTaskHistoryRepository(s.Args, s.Helper, s.Factory);

        var schedule = await UpsertScheduleAsync(s, envId);
        var first = Assert.Single(await tasks.UpsertAsync(new[] { TaskAt(envId, T0, TableauTaskState.Active) }, default));
        await tasks.UpsertAsync(new[] { TaskAt(envId, T0.AddDays(1), TableauTaskState.Suspended) }, default);

        Assert.Equal("Nightly", schedule.Name);
        Assert.Equal(schedule.ScheduleId, first.ScheduleId);
        var history = (await tasks.GetChronologicalByTaskIdAsync(new[] { first.TaskId }, default))[first.TaskId];
        Assert.Equal(new[] { TableauTaskState.Active, TableauTaskState.Suspended }, history.Select(h => h.State));
    }

    [Fact]
    public async Task A_record_without_luid_goes_to_the_known_task_of_its_id_and_is_dropped_when_none_is_known()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var tasks = new TableauTaskHistoryRepository(s.Args, s.Helper, s.Factory);
        await UpsertScheduleAsync(s, envId);
        var known = Assert.Single(await tasks.UpsertAsync(new[] { TaskAt(envId, T0, TableauTaskState.Active) }, default));

        var byId = TaskAt(envId, T0.AddDays(1), TableauTaskState.Disabled);
        byId.TableauTaskLuid = null;
        var unknown = TaskAt(envId, T0.AddDays(1), TableauTaskState.Active);
        (unknown.TableauTaskLuid, unknown.TableauTaskId) = (null, 77);

        var stored = await tasks.UpsertAsync(new[] { byId, unknown }, default);

        Assert.All(stored, h => Assert.Equal(known.TaskId, h.TaskId));
        Assert.Contains(stored, h => h.State == TableauTaskState.Disabled);
    }

    [Fact]
    public async Task A_record_naming_its_schedule_only_by_id_gets_a_history_row_for_that_schedule()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var tasks = new TableauTaskHistoryRepository(s.Args, s.Helper, s.Factory);
        var schedule = await UpsertScheduleAsync(s, envId);
        var record = TaskAt(envId, T0.AddDays(1), TableauTaskState.Active);
        (record.TableauScheduleLuid, record.TableauScheduleId) = (null, 5);

        var stored = Assert.Single(await tasks.UpsertAsync(new[] { record }, default));

        Assert.Equal((schedule.ScheduleId, T0.AddDays(1)), (stored.ScheduleId, stored.CreatedAt));
    }

    [Fact]
    public async Task A_job_is_linked_to_the_task_and_schedule_history_in_force_when_it_was_created()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var tasks = new TableauTaskHistoryRepository(s.Args, s.Helper, s.Factory);
        var schedule = await UpsertScheduleAsync(s, envId);
        var before = Assert.Single(await tasks.UpsertAsync(new[] { TaskAt(envId, T0.AddHours(1), TableauTaskState.Active) }, default));
        await tasks.UpsertAsync(new[] { TaskAt(envId, T0.AddDays(2), TableauTaskState.Suspended) }, default);
        var jobs = new TableauBackgroundJobRepository(NullLogger.Instance, NoopMetricsLogger.Instance, s.Args, s.Helper, s.Factory);
        var job = Assert.Single(await jobs.UpsertDetachedAsync(new[] { new TableauBackgroundJobUpsertStub(envId, Guid.NewGuid()) { TaskId = before.TaskId, CreatedAt = T0.AddDays(1) } }, default));

        await jobs.UpdateUnconfirmedJobTaskAndScheduleHistoryAsync(envId, default);

        var linked = await s.Session.Context.Set<TableauBackgroundJob>().AsNoTracking().SingleAsync(j => j.Id == job.Id);
        Assert.Equal((before.Id, schedule.Id), (linked.TaskHistoryId, linked.ScheduleHistoryId));
        Assert.NotNull(linked.HistoryConfirmedAt);
    }

    private async Task<TableauScheduleHistory> UpsertScheduleAsync(SqlSession s, int envId) =>
        Assert.Single(await new TableauScheduleHistoryRepository(s.Args, s.Helper, s.Factory).UpsertAsync(new[]
        {
            new TableauScheduleHistoryUpsertRecord
            {
                EnvironmentId = envId, TableauScheduleId = 5, TableauScheduleLuid = _scheduleLuid, ScheduleCreatedAt = T0, ScheduleUpdatedAt = T0,
                HistoryCreatedAt = T0, Name = "Nightly", ScheduleType = (int)TableauScheduleType.Daily, DayOfWeekMask = TableauScheduleHistory.EVERY_DAY_OF_WEEK_MASK,
            },
        }, default));

    private TableauTaskHistoryUpsertRecord TaskAt(int envId, DateTime at, TableauTaskState state) => new()
    {
        EnvironmentId = envId, TableauTaskId = 9, TableauTaskLuid = _taskLuid, TaskCreatedAt = T0, TaskUpdatedAt = at,
        HistoryCreatedAt = at, State = (int)state, TableauScheduleLuid = _scheduleLuid,
    };
}
