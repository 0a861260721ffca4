using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Tests;

[Collection(nameof(ServerDatabase))]
public class TaskHistoryUpsertTests
{
    private readonly ServerDatabase _db;

    public TaskHistoryUpsertTests(ServerDatabase db) => _db = db;

    [Fact]
    public async Task Schedule_and_task_history_upserts_link_the_task_to_its_schedule()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var schedules = new TableauScheduleHistoryRepository(s.Args, s.Helper, s.Factory);
        var tasks = new TableauTaskHistoryRepository(s.Args, s.Helper, s.Factory);
        var t0 = new DateTime(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        var scheduleLuid = Guid.NewGuid();
        var taskLuid = Guid.NewGuid();

        var schedule = Assert.Single(await schedules.UpsertAsync(new[]
        {
            new TableauScheduleHistoryUpsertRecord
            {
                EnvironmentId = envId, TableauScheduleId = 5, TableauScheduleLuid = scheduleLuid, ScheduleCreatedAt = t0, ScheduleUpdatedAt = t0,
                HistoryCreatedAt = t0, Name = "Nightly", ScheduleType = (int)TableauScheduleType.Daily, DayOfWeekMask = TableauScheduleHistory.EVERY_DAY_OF_WEEK_MASK,
            },
        }, default));
        TableauTaskHistoryUpsertRecord TaskAt(DateTime at, TableauTaskState state) => new()
        {
            EnvironmentId = envId, TableauTaskId = 9, TableauTaskLuid = taskLuid, TaskCreatedAt = t0, TaskUpdatedAt = at,
            HistoryCreatedAt = at, State = (int)state, TableauScheduleLuid = scheduleLuid,
        };
        var first = Assert.Single(await tasks.UpsertAsync(new[] { TaskAt(t0, TableauTaskState.Active) }, default));
        await tasks.UpsertAsync(new[] { TaskAt(t0.AddDays(1), TableauTaskState.Suspended) }, default);

        Assert.Equal("Nightly", schedule.Name);
        Assert.Equal(schedule.ScheduleId, first.ScheduleId);
        var history = (await tasks.GetChronologicalByTaskIdAsync(new[] { first.TaskId }, default))[first.TaskId];
        Assert.Equal(new[] { TableauTaskState.Active, TableauTaskState.Suspended }, history.Select(h => h.State));
    }
}
