using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

/// <summary>
/// Represents a Tableau Server scheduled task and is a parent to <see cref="TableauTaskHistory"/>. This structure
/// intentionally follows the structure of <see cref="TableauSchedule"/> and its history.
/// </summary>
[Index(nameof(EnvironmentId), nameof(TableauTaskLuid), IsUnique = true)]
[Index(nameof(CreatedAt))]
public class TableauTask : Identifiable<Guid>
{
    /// <inheritdoc />
    public override Guid Id { get; set; }

    /// <summary>
    /// Unique on EnvironmentId with TableauTaskLuid; rows whose LUID is null do not collide under
    /// that index.
    /// </summary>
    public int EnvironmentId { get; set; }
    private ServerEnvironment? _environment;
    /// <summary>
    /// Throws UninitializedPropertyException rather than returning null when the navigation is not
    /// loaded.
    /// </summary>
    public ServerEnvironment Environment { get => _environment ?? throw new UninitializedPropertyException(nameof(Environment)); set => _environment = value; }

    /// <summary>
    /// Site, Workbook and DataSource are optional links; a task may have none of them set.
    /// </summary>
    public long? SiteId { get; set; }
    public TableauSite? Site { get; set; }

    public int TableauTaskId { get; set; }

    /// <summary>
    /// If the task is a Tableau Server Extract scheduled task, the LUID of this job.
    /// </summary>
    public Guid? TableauTaskLuid { get; set; }

    public long? WorkbookId { get; set; }
    public TableauWorkbook? Workbook { get; set; }

    public long? DataSourceId { get; set; }
    public TableauDataSource? DataSource { get; set; }

    private DateTime? _createdAt;
    /// <summary>
    /// Nullable here, unlike on TableauSchedule, and it also has its own non-unique index.
    /// </summary>
    public DateTime? CreatedAt { get => _createdAt.EnsureUtcKind(); set => _createdAt = value.EnsureUtcKind(); }

    private DateTime? _updatedAt;
    public DateTime? UpdatedAt { get => _updatedAt.EnsureUtcKind(); set => _updatedAt = value.EnsureUtcKind(); }

    private bool _isDeleted;
    public bool IsDeleted { get => _isDeleted; set => _isDeleted = value; }

    private DateTime? _deletedAt;
    public DateTime? DeletedAt { get => _deletedAt.EnsureUtcKind(); set => _deletedAt = value.EnsureUtcKind(); }

    private DateTime _insertedAt;
    /// <summary>
    /// Computed: set by the database and read back after saving, never written by EF Core.
    /// </summary>
    [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
    public DateTime InsertedAt { get => _insertedAt.EnsureUtcKind(); set => _insertedAt = value.EnsureUtcKind(); }

    private ICollection<TableauTaskHistory>? _history;
    public virtual ICollection<TableauTaskHistory> History { get => _history ?? (_history = new HashSet<TableauTaskHistory>()); set => _history = value; }
}
