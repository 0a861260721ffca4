using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

/// <summary>
/// Represents a Tableau Server Schedule and is a parent to <see cref="TableauScheduleHistory"/>. This structure
/// intentionally follows the structure of <see cref="TableauTask"/> and its history.
/// </summary>
[Index(nameof(EnvironmentId), nameof(TableauScheduleLuid), IsUnique = true)]
public class TableauSchedule : Identifiable<Guid>
{
    /// <inheritdoc />
    public override Guid Id { get; set; }

    /// <summary>
    /// EnvironmentId with TableauScheduleLuid is unique, so each server schedule is stored once per
    /// environment and its changes go to History.
    /// </summary>
    public int EnvironmentId { get; set; }
    private ServerEnvironment? _environment;
    /// <summary>
    /// Throws UninitializedPropertyException instead of returning null when the navigation was not
    /// loaded or assigned.
    /// </summary>
    public ServerEnvironment Environment { get => _environment ?? throw new UninitializedPropertyException(nameof(Environment)); set => _environment = value; }

    public int TableauScheduleId { get; set; }

    /// <summary>
    /// If the task is a Tableau Server Schedule (it may be a scheduled Flow), the LUID of this job.
    /// </summary>
    public Guid TableauScheduleLuid { get; set; }

    private DateTime _createdAt;
    /// <summary>
    /// EF Core loads the backing field directly, bypassing the setter, so the getter applies
    /// EnsureUtcKind as well.
    /// </summary>
    public DateTime CreatedAt { get => _createdAt.EnsureUtcKind(); set => _createdAt = value.EnsureUtcKind(); }

    private DateTime _updatedAt;
    public DateTime UpdatedAt { get => _updatedAt.EnsureUtcKind(); set => _updatedAt = value.EnsureUtcKind(); }

    private bool _isDeleted;
    public bool IsDeleted { get => _isDeleted; set => _isDeleted = value; }

    private DateTime? _deletedAt;
    public DateTime? DeletedAt { get => _deletedAt.EnsureUtcKind(); set => _deletedAt = value.EnsureUtcKind(); }

    private DateTime _insertedAt;
    /// <summary>
    /// Computed: EF Core never writes InsertedAt and reads the database value back after saving.
    /// </summary>
    [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
    public DateTime InsertedAt { get => _insertedAt.EnsureUtcKind(); set => _insertedAt = value.EnsureUtcKind(); }

    private ICollection<TableauScheduleHistory>? _history;
    public virtual ICollection<TableauScheduleHistory> History { get => _history ?? (_history = new HashSet<TableauScheduleHistory>()); set => _history = value; }
}
