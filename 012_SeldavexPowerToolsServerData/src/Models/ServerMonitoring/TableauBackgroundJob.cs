/*
 * Represents one Tableau background job tied to an environment, with optional links to task and
 * schedule history, process, task, site and extract refresh records. Its timestamps live in
 * nullable fields passed through EnsureUtcKind on read and write, while Duration and
 * InsertedAtTimestampUtc are filled in by the database. Static SorterKey properties pair a
 * selector lambda with a key string for sorting jobs. SetStatusIfNewer lets status reports arrive
 * in any order while only moving Status forward.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

/// <summary>
/// EF Core creates database indexes on HistoryConfirmedAt and CreatedAt.
/// </summary>
[Index(nameof(HistoryConfirmedAt))]
[Index(nameof(CreatedAt))]
public class TableauBackgroundJob : Identifiable<long>, IInvalidatableArchivedModel, IRootArchiveModel
{
    /// <summary>
    /// The max fuzzy time difference between the parsed timestamp and the Job ID
    /// If we are far off, then don't keep saving the time, because
    /// it likely means something is amiss.
    /// </summary>
    public static readonly TimeSpan TABLEAU_JOB_ID_FUZZY_DELTA = TimeSpan.FromMinutes(45);

    public static SorterKey<TableauBackgroundJob, string?> NameSorter { get; }
        = new SorterKey<TableauBackgroundJob, string?>(x => x.Name, nameof(TableauBackgroundJob.Name));

    public static SorterKey<TableauBackgroundJob, TableauBackgroundJobStatus> StatusSorter { get; }
        = new SorterKey<TableauBackgroundJob, TableauBackgroundJobStatus>(x => x.Status, nameof(TableauBackgroundJob.Status));

    public static SorterKey<TableauBackgroundJob, TableauBackgroundJobType> TypeSorter { get; }
        = new SorterKey<TableauBackgroundJob, TableauBackgroundJobType>(x => x.Type, nameof(TableauBackgroundJob.Type));

    public static SorterKey<TableauBackgroundJob, DateTime?> CreatedAtUtcSorter { get; }
        = new SorterKey<TableauBackgroundJob, DateTime?>(x => x.CreatedAt, nameof(TableauBackgroundJob.CreatedAt));

    /// <summary>
    /// Unlike most sorters, which use nameof, this one and DurationSorter use the short literal
    /// keys "start" and "duration".
    /// </summary>
    public static SorterKey<TableauBackgroundJob, DateTime?> StartTimestampUtcSorter { get; }
        = new SorterKey<TableauBackgroundJob, DateTime?>(x => x.StartTimestampUtc, "start");

    public static SorterKey<TableauBackgroundJob, TimeSpan?> DurationSorter { get; }
        = new SorterKey<TableauBackgroundJob, TimeSpan?>(x => x.Duration, "duration");

    public static SorterKey<TableauBackgroundJob, int?> TableauJobIdSorter { get; }
        = new SorterKey<TableauBackgroundJob, int?>(x => x.TableauJobId, nameof(TableauBackgroundJob.TableauJobId));

    public override long Id { get; set; }

    public int EnvironmentId { get; set; } 

    private ServerEnvironment _environment;
    /// <summary>
    /// Reading Environment before it is assigned or loaded throws UninitializedPropertyException;
    /// EnvironmentId can still be read on its own.
    /// </summary>
    public virtual ServerEnvironment Environment
    {
        get => _environment ?? throw new UninitializedPropertyException(nameof(Environment));
        set => _environment = value;
    }

    /// <summary>
    /// These nullable key and navigation pairs mean a job can exist with no task history, schedule
    /// history, process, task or site attached.
    /// </summary>
    public Guid? TaskHistoryId { get; set; }
    public TableauTaskHistory TaskHistory { get; set; }

    public Guid? ScheduleHistoryId { get; set; }
    public TableauScheduleHistory ScheduleHistory { get; set; }

    private DateTime? _historyConfirmedAt;
    public DateTime? HistoryConfirmedAt
    {
        get => _historyConfirmedAt.EnsureUtcKind();
        set => _historyConfirmedAt = value.EnsureUtcKind();
    }

    private DateTime? _readyForAnalysisAt;
    public DateTime? ReadyForAnalysisAt
    {
        get => _readyForAnalysisAt.EnsureUtcKind();
        set => _readyForAnalysisAt = value.EnsureUtcKind();
    }

    public int? TableauProcessId { get; set; }
    public TableauProcess TableauProcess { get; set; }

    public int? TableauJobId { get; set; }

    public Guid? TaskId { get; set; }
    public TableauTask Task { get; set; } //could be an un-hydrated task from the old Postgres system

    public Guid? TableauJobLuid { get; set; }

    //Name could represent the Project Name
    [MaxLength(256)]
    public string? Name { get; set; }
    public TableauBackgroundJobType Type { get; set; }

    private DateTime? _startTimestampUtc;
    public DateTime? StartTimestampUtc
    {
        get => _startTimestampUtc.EnsureUtcKind();
        set => _startTimestampUtc = value.EnsureUtcKind();
    }

    private DateTime? _endTimestampUtc;
    public DateTime? EndTimestampUtc
    {
        get => _endTimestampUtc.EnsureUtcKind();
        set => _endTimestampUtc = value.EnsureUtcKind();
    }

    private DateTime? _createdAt;
    public DateTime? CreatedAt
    {
        get => _createdAt.EnsureUtcKind();
        set => _createdAt = value.EnsureUtcKind();
    }

    public string? ExceptionClass { get; set; }
    public string? ExceptionLogSite { get; set; }
    public string? ExceptionCategory { get; set; }
    public string? ExceptionStatusCode { get; set; }

    public long? SiteId { get; set; }
    public TableauSite Site { get; set; }

    private DateTime _insertedAtTimestampUtc;

    /// <summary>
    /// As a computed column, EF Core leaves this value out of inserts and updates and reads the
    /// database's value back.
    /// </summary>
    [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
    public DateTime InsertedAtTimestampUtc
    {
        get => _insertedAtTimestampUtc.EnsureUtcKind();
        set => _insertedAtTimestampUtc = value.EnsureUtcKind();
    }

    //Pretty much all of these are "Status" values returned by the TableauJobs API
    //https://help.tableau.com/current/server/en-us/help.htm#list-jobs.htm
    //https://help.tableau.com/current/server/en-us/rest_api_ref_jobs_tasks_and_schedules.htm
    public TableauBackgroundJobStatus Status { get; set; }


    /// <summary>
    /// This may be some string from archived logs or anywhere. Try to make this nice
    /// looking and friendly text for ops engineers
    /// </summary>
    public string? ErrorMessage { get; set; }

    /// <summary>
    /// This value is get-only and read from the database. GetDuration computes the same span in
    /// memory from the two timestamps.
    /// </summary>
    [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
    public TimeSpan? Duration { get; }

    /// <summary>
    /// Not stored. It is true only when both start and end timestamps are set, the same condition
    /// GetDuration needs to return a value.
    /// </summary>
    [NotMapped]
    public bool IsJobComplete => StartTimestampUtc.HasValue && EndTimestampUtc.HasValue;

    public DateTime ArchiveInvalidatedTimestampUtc { get; set; }

    public DateTime? ArchivedTimestampUtc { get; set; }

    /// <summary>
    /// For example, a start of 10:00 and an end of 10:05 give 5 minutes; if either timestamp is
    /// missing the result is null.
    /// </summary>
    public TimeSpan? GetDuration()
    {
        if (!StartTimestampUtc.HasValue || !EndTimestampUtc.HasValue)
        {
            return null;
        }

        return EndTimestampUtc.Value.Subtract(StartTimestampUtc.Value);
    }

    /// <summary>
    /// There can be many jobs.ExtractRefresh items per one actual extract refresh
    /// job, because there are several sub-tasks, each of which is recorded
    /// as another instance of jobs.ExtractRefresh.
    /// </summary>
    [InverseProperty(nameof(ExtractRefresh.Job))]
    public virtual ExtractRefresh ExtractRefresh { get; set; }


    /// <summary>
    /// Status moves only forward: Unknown, then Queued, then Running, then a terminal state. For
    /// example, a Queued report arriving after Running is ignored. Any value not listed in the
    /// switch leaves Status unchanged.
    /// </summary>
    public void SetStatusIfNewer(TableauBackgroundJobStatus status)
    {
        switch(status)
        {
            // An Unknown report never overwrites an existing status.
            case TableauBackgroundJobStatus.Unknown:
                break;
            case TableauBackgroundJobStatus.Queued:
                if (Status == TableauBackgroundJobStatus.Unknown)
                {
                    Status = status;
                }
                break;
            case TableauBackgroundJobStatus.Running:
                if(Status == TableauBackgroundJobStatus.Unknown || Status == TableauBackgroundJobStatus.Queued)
                {
                    Status = status;
                }
                break;
            // Finished and Errored replace any status except Canceled, including each other, so
            // Errored followed by Finished ends as Finished.
            case TableauBackgroundJobStatus.Finished:
            case TableauBackgroundJobStatus.Errored:
                if(Status != TableauBackgroundJobStatus.Canceled)
                {
                    Status = status;
                }
                break;
            // Canceled is applied unconditionally and cannot be replaced afterwards by any other
            // case in this switch.
            case TableauBackgroundJobStatus.Canceled:
                Status = status;
                break;
        }
    }
}
