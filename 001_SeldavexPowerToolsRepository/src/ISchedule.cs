/*
 * Describes a schedule row as a read-only set of properties. It belongs to a family of thirteen
 * entity interfaces that all take the same thirteen type parameters, and each parameter is
 * constrained to its own interface. Because every parameter is bound this way, an implementation
 * must supply a matching concrete type for all thirteen entities at once. Navigation properties
 * such as Tasks and HistSchedules then return those concrete types rather than interfaces. Only
 * getters are declared, so nothing can be written through this interface.
 */
using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository
{
    /// <summary>
    /// TSchedule is constrained to this very interface, so an implementer passes its own class as
    /// the first argument. The other twelve parameters follow in a different order than in the
    /// sibling interfaces, because each interface lists itself first, so arguments must be matched
    /// by position to each declaration.
    /// </summary>
    interface ISchedule<TSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TSchedule : ISchedule<TSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TBackgroundJob : IBackgroundJob<TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook> 
        where TDatasource : IDatasource<TDatasource, TBackgroundJob, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TDomain : IDomain<TDomain, TBackgroundJob, TDatasource, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TExtract : IExtract<TExtract, TBackgroundJob, TDatasource, TDomain, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where THistSchedule : IHistSchedule<THistSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TProject : IProject<TProject, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TSite : ISite<TSite, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TSystemUser : ISystemUser<TSystemUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TTask, TUser, TView, TWorkbook>
        where TTask : ITask<TTask, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TUser, TView, TWorkbook>
        where TUser : IUser<TUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TView, TWorkbook>
        where TView : IView<TView, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TWorkbook>
        where TWorkbook : IWorkbook<TWorkbook, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView>
    {
        int Id { get; }
        string Name { get; }
        // Most scalar fields are nullable value types, so a schedule may lack them and callers
        // must test HasValue before use; Id, Luid and DefinedBy are the value-type exceptions that
        // always hold a value.
        bool? Active { get; } 
        int? Priority { get; }
        int? ScheduleType { get; } 
        int? DayOfWeekMask { get; } 
        int? DayOfMonthMask { get; }
        int? StartAtMinute { get; }
        int? MinuteInterval { get; }
        int? EndAtMinute { get; }
        DateTime? EndScheduleAt { get; }
        DateTime? RunNextAt { get; }
        DateTime? CreatedAt { get; }
        DateTime? UpdatedAt { get; }
        bool? Hidden { get; }
        int? SerialCollectionId { get; }
        int? LockVersion { get; }
        int? ScheduledAction { get; }
        Guid Luid { get; }
        int DefinedBy { get; } 

        string Timezoneid { get; }

        // Both collections use the caller's concrete entity types, so code that reaches history
        // rows or tasks from a schedule keeps full access to those types' members.
        ICollection<THistSchedule> HistSchedules { get; }
        ICollection<TTask> Tasks { get; }
    }
}
