/*
 * Flattens a task history entry and the identifiers of its task, site, workbook, data source and
 * schedule into one mutable record. The record is built either from a TableauTaskHistory model or
 * by copying another record. Identity rests on four key fields only: environment, task id, task
 * LUID and history creation time. Hash-based collections therefore treat records that share those
 * fields as one entry, even when their state or schedule differ.
 */
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

public sealed class TableauTaskHistoryUpsertRecord : IEquatable<TableauTaskHistoryUpsertRecord>
{
    public TableauTaskHistoryUpsertRecord()
    {
    }

    /// <summary>
    /// Copies every property of the given record, and a null argument throws
    /// NullReferenceException.
    /// </summary>
    public TableauTaskHistoryUpsertRecord(TableauTaskHistoryUpsertRecord hist)
    {
        EnvironmentId = hist.EnvironmentId;
        TableauTaskId = hist.TableauTaskId;
        TableauTaskLuid = hist.TableauTaskLuid;
        TaskCreatedAt = hist.TaskCreatedAt;
        TaskUpdatedAt = hist.TaskUpdatedAt;
        IsDeleted = hist.IsDeleted;
        HistoryCreatedAt = hist.HistoryCreatedAt;
        TableauSiteLuid = hist.TableauSiteLuid;
        TableauWorkbookLuid = hist.TableauWorkbookLuid;
        TableauDataSourceLuid = hist.TableauDataSourceLuid;
        State = hist.State;
        TableauScheduleId = hist.TableauScheduleId;
        TableauScheduleLuid = hist.TableauScheduleLuid;
    }

    /// <summary>
    /// Reads through hist.Task and hist.Schedule, so both must be non-null, while a missing site,
    /// workbook or data source leaves its LUID null.
    /// </summary>
    public TableauTaskHistoryUpsertRecord(TableauTaskHistory hist)
    {
        EnvironmentId = hist.Task.EnvironmentId;
        TableauTaskId = hist.Task.TableauTaskId;
        TableauTaskLuid = hist.Task.TableauTaskLuid;
        TaskCreatedAt = hist.Task.CreatedAt.Value;
        TaskUpdatedAt = hist.Task.UpdatedAt.Value;
        IsDeleted = hist.Task.IsDeleted;
        HistoryCreatedAt = hist.CreatedAt;
        TableauSiteLuid = hist.Task.Site?.TableauSiteLuid;
        TableauWorkbookLuid = hist.Task.Workbook?.TableauWorkbookLuid;
        TableauDataSourceLuid = hist.Task.DataSource?.TableauDataSourceLuid;
        // The state is stored as its underlying integer value.
        State = (int)hist.State;
        TableauScheduleId = hist.Schedule.TableauScheduleId;
        TableauScheduleLuid = hist.Schedule.TableauScheduleLuid;
    }

    public int EnvironmentId { get; set; }

    public int TableauTaskId { get; set; }

    public Guid? TableauTaskLuid { get; set; }

    public DateTime TaskCreatedAt { get; set; }

    public DateTime TaskUpdatedAt { get; set; }

    public bool IsDeleted { get; set; }

    public DateTime HistoryCreatedAt { get; set; }

    public Guid? TableauSiteLuid { get; set; }

    public Guid? TableauWorkbookLuid { get; set; }

    public Guid? TableauDataSourceLuid { get; set; }

    public int State { get; set; }

    public int? TableauScheduleId { get; set; }

    public Guid? TableauScheduleLuid { get; set; }

    /// <summary>
    /// Compares only the four key fields and ignores State, the task timestamps, IsDeleted and the
    /// related LUIDs.
    /// </summary>
    public bool Equals(TableauTaskHistoryUpsertRecord? other)
    {
        if (other is null)
            return false;

        if (ReferenceEquals(this, other))
            return true;

        return EnvironmentId == other.EnvironmentId
            && TableauTaskId == other.TableauTaskId
            && TableauTaskLuid == other.TableauTaskLuid
            && HistoryCreatedAt == other.HistoryCreatedAt;
    }

    public override bool Equals(object? obj)
    {
        if (obj is null)
            return false;

        if (ReferenceEquals(this, obj))
            return true;

        if (obj.GetType() != GetType())
            return false;

        return Equals((TableauTaskHistoryUpsertRecord)obj);
    }

    /// <summary>
    /// Hashes the same four fields that Equals compares, so equal records always produce equal hash
    /// codes.
    /// </summary>
    public override int GetHashCode()
    {
        return HashCode.Combine(EnvironmentId, TableauTaskId, TableauTaskLuid, HistoryCreatedAt);
    }

    public static bool operator ==(TableauTaskHistoryUpsertRecord left, TableauTaskHistoryUpsertRecord right)
    {
        // Static object.Equals returns true for two nulls and false when only one is null, and
        // otherwise calls the Equals(object) override.
        return Equals(left, right);
    }

    public static bool operator !=(TableauTaskHistoryUpsertRecord left, TableauTaskHistoryUpsertRecord right)
    {
        return !Equals(left, right);
    }
}
