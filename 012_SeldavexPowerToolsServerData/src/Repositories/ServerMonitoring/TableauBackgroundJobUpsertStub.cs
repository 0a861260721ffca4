/*
 * Flattens a TableauBackgroundJob model into a mutable set of nullable scalar values for an
 * upsert, and identifies each stub by environment id and job LUID alone. The mapping constructor
 * stores Unknown type and status as null, copies extract refresh and task details only when those
 * parts exist, and runs the job LUID through Guard.AgainstDefaultValue. Equality, hashing and both
 * operators use just those two key fields, so two stubs for the same job compare equal even when
 * their other values differ.
 */
using System;
using Seldavex.PowerTools;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

public sealed class TableauBackgroundJobUpsertStub : IEquatable<TableauBackgroundJobUpsertStub>
{
    /// <summary>
    /// Leaves every property at its default, so TableauJobLuid is Guid.Empty until it is set.
    /// </summary>
    public TableauBackgroundJobUpsertStub()
    {
    }

    public TableauBackgroundJobUpsertStub(int environmentId, Guid tableauJobLuid)
    {
        EnvironmentId = environmentId;
        TableauJobLuid = Guard.AgainstDefaultValue(tableauJobLuid, nameof(tableauJobLuid));
    }

    public TableauBackgroundJobUpsertStub(TableauBackgroundJob t)
    {
        EnvironmentId = t.EnvironmentId;
        SiteId = t.SiteId;
        // A null source LUID is turned into Guid.Empty before the guard, so the guard sees the
        // default value rather than null.
        TableauJobLuid = Guard.AgainstDefaultValue(t.TableauJobLuid ?? default, nameof(TableauJobLuid));
        TableauProcessId = t.TableauProcessId;
        TableauJobId = t.TableauJobId;
        TaskId = t.TaskId;
        CreatedAt = t.CreatedAt;
        StartTimestampUtc = t.StartTimestampUtc;
        EndTimestampUtc = t.EndTimestampUtc;
        Name = t.Name;
        // An Unknown type is stored as null rather than its numeric value, and any other type is
        // stored as its int. Status follows the same rule on the next line.
        Type = t.Type == TableauBackgroundJobType.Unknown ? null : (int) t.Type;
        Status = t.Status == TableauBackgroundJobStatus.Unknown ? null : (int) t.Status;
        ErrorMessage = t.ErrorMessage;
        ExceptionClass = t.ExceptionClass;
        ExceptionLogSite = t.ExceptionLogSite;
        ExceptionCategory = t.ExceptionCategory;
        ExceptionStatusCode = t.ExceptionStatusCode;
        
        ExtractRefreshWorkbookId = t.ExtractRefresh?.WorkbookId;
        ExtractRefreshDataSourceId = t.ExtractRefresh?.DataSourceId;
        // This is null when ExtractRefresh is missing or has no site entity id. Otherwise the
        // value is cast to long.
        ExtractRefreshTableauSiteEntityId = t.ExtractRefresh?.TableauSiteEntityId == null ? null : (long) t.ExtractRefresh?.TableauSiteEntityId;
        ExtractRefreshTableauEntityId = t.ExtractRefresh?.TableauEntityId == null ? null : (long) t.ExtractRefresh?.TableauEntityId;
        ExtractRefreshTableauEntityName = t.ExtractRefresh?.TableauEntityName;
        ExtractRefreshTableauEntityType = t.ExtractRefresh?.TableauEntityType == null ? null : (int) t.ExtractRefresh.TableauEntityType;

        TableauTaskId = t.Task?.TableauTaskId;
        // A missing Task and an empty task LUID both give Guid.Empty here, and both are stored as
        // null. The null-forgiving access is reached only when Task is non-null.
        TableauTaskLuid = (t.Task?.TableauTaskLuid ?? Guid.Empty) == Guid.Empty ? null : t.Task!.TableauTaskLuid;
    }

    public int EnvironmentId { get; set; }
    public long? SiteId { get; set; }
    public Guid TableauJobLuid { get; set; }
    public int? TableauProcessId { get; set; }
    public int? TableauJobId { get; set; }
    public Guid? TaskId { get; set; }
    public int? TableauTaskId { get; set; }
    public Guid? TableauTaskLuid { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? StartTimestampUtc { get; set; }
    public DateTime? EndTimestampUtc { get; set; }
    public string? Name { get; set; }
    public int? Type { get; set; }
    public int? Status { get; set; }
    public string? ErrorMessage { get; set; }
    public string? ExceptionClass { get; set; }
    public string? ExceptionLogSite { get; set; }
    public string? ExceptionCategory { get; set; }
    public string? ExceptionStatusCode { get; set; }
    
    /// <summary>
    /// Only a workbook id or a data source id makes this true. Entity id, name, type or site id
    /// alone do not.
    /// </summary>
    public bool HasExtractRefreshInfo => ExtractRefreshWorkbookId != null || ExtractRefreshDataSourceId != null;
    public long? ExtractRefreshTableauEntityId { get; set; }
    public string? ExtractRefreshTableauEntityName { get; set; }
    public int? ExtractRefreshTableauEntityType { get; set; }
    public long? ExtractRefreshTableauSiteEntityId { get; set; }
    public long? ExtractRefreshWorkbookId { get; set; }
    public long? ExtractRefreshDataSourceId { get; set; }

    public bool Equals(TableauBackgroundJobUpsertStub? other)
    {
        if (ReferenceEquals(null, other))
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // Every field other than these two keys is ignored.
        return EnvironmentId == other.EnvironmentId && TableauJobLuid == other.TableauJobLuid;
    }

    public override bool Equals(object? obj)
    {
        if (obj is null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        // Requires the exact runtime type, so objects of any other type are never equal to a stub.
        if (obj.GetType() != this.GetType())
        {
            return false;
        }

        return Equals((TableauBackgroundJobUpsertStub) obj);
    }

    public override int GetHashCode()
    {
        // Combines the same two fields that Equals compares, so stubs that are equal always share
        // a hash code.
        return HashCode.Combine(EnvironmentId, TableauJobLuid);
    }

    public static bool operator ==(TableauBackgroundJobUpsertStub? left, TableauBackgroundJobUpsertStub? right)
    {
        // Calls the static object.Equals, which deals with nulls before calling the override
        // above; two nulls give true.
        return Equals(left, right);
    }

    public static bool operator !=(TableauBackgroundJobUpsertStub? left, TableauBackgroundJobUpsertStub? right)
    {
        return !Equals(left, right);
    }
}
