using System;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

/// <summary>
/// Represents a history record of a <see cref="TableauTask"/> and is a child of that parent. This structure intentionally
/// follows the structure of <see cref="TableauScheduleHistory"/> and its parent.
/// 
/// None of the task properties changes frequently over time, even between checks, so to minimize redundant storage we do
/// not even store the time the task changed. We store a timestamp that verifies the time a task is verified to currently 
/// exist and be in a given state.
/// </summary>
[Index(nameof(TaskId), nameof(CreatedAt), IsUnique = true)]
public class TableauTaskHistory : Identifiable<Guid>
{
    /// <inheritdoc />
    public override Guid Id { get; set; }

    /// <summary>
    /// TaskId with CreatedAt is unique, so there is one verification snapshot per task per
    /// timestamp.
    /// </summary>
    public Guid TaskId { get; set; }
    private TableauTask? _task;
    public TableauTask Task { get => _task ?? throw new UninitializedPropertyException(nameof(Task)); set => _task = value; }

    /// <summary>
    /// ScheduleId is a non-nullable Guid, so every snapshot must point at an existing
    /// TableauSchedule.
    /// </summary>
    public Guid ScheduleId { get; set; }
    private TableauSchedule? _schedule;
    public TableauSchedule Schedule { get => _schedule ?? throw new UninitializedPropertyException(nameof(Schedule)); set => _schedule = value; }

    private DateTime _createdAt;
    /// <summary>
    /// Represents the timestamp when this history record is verified to reflect accurate task metadata. 
    /// </summary>
    public DateTime CreatedAt { get => _createdAt.EnsureUtcKind(); set => _createdAt = value.EnsureUtcKind(); }

    public TableauTaskState State { get; set; }

    private DateTime _insertedAt;
    /// <summary>
    /// Computed by the database; EF Core does not write it.
    /// </summary>
    [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
    public DateTime InsertedAt { get => _insertedAt.EnsureUtcKind(); set => _insertedAt = value.EnsureUtcKind(); }

    /// <summary>
    /// Both OrNull helpers turn the unloaded-navigation exception into null, for callers that
    /// cannot be sure the navigation was included.
    /// </summary>
    public TableauTask? GetTaskOrNull()
    {
        try
        {
            return Task;
        }
        catch (UninitializedPropertyException)
        {
            return null;
        }
    }

    public TableauSchedule? GetScheduleOrNull()
    {
        try
        {
            return Schedule;
        }
        catch (UninitializedPropertyException)
        {
            return null;
        }
    }
}
