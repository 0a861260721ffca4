/*
 * Describes a task row as read-only properties: its schedule, target object, run statistics and
 * site. It shares the thirteen-parameter pattern of the other entity interfaces and is declared
 * internal. ScheduleId and SiteId are nullable ints paired with the Schedule and Site navigations.
 * ISchedule and ISite each expose a Tasks collection of the same TTask type, so tasks are listed
 * from either side.
 */
using System;

namespace Seldavex.PowerTools.Repository
{
    internal interface ITask<TTask, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TUser, TView, TWorkbook>
        where TTask : ITask<TTask, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TUser, TView, TWorkbook>
        where TBackgroundJob : IBackgroundJob<TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TDatasource : IDatasource<TDatasource, TBackgroundJob, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TDomain : IDomain<TDomain, TBackgroundJob, TDatasource, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TExtract : IExtract<TExtract, TBackgroundJob, TDatasource, TDomain, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where THistSchedule : IHistSchedule<THistSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TProject : IProject<TProject, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TSchedule : ISchedule<TSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TSite : ISite<TSite, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TSystemUser : ISystemUser<TSystemUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TTask, TUser, TView, TWorkbook>
        where TUser : IUser<TUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TView, TWorkbook>
        where TView : IView<TView, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TWorkbook>
        where TWorkbook : IWorkbook<TWorkbook, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView>
    {
        int Id { get; }
        // ScheduleId is int?, so a task row may carry no schedule id; check it before following
        // Schedule.
        int? ScheduleId { get; }
        string Type { get; }
        int? Priority { get; }
        // ObjId and ObjType pair a bare nullable int with a type string. Neither has a navigation
        // property here, so the row they refer to must be looked up separately.
        int? ObjId { get; }
        DateTime? CreatedAt { get; }
        DateTime? UpdatedAt { get; }
        int? SiteId { get; }
        string ObjType { get; }
        Guid Luid { get; }
        // ConsecutiveFailureCount, RunCount and State are non-nullable ints that always have a
        // value. HistoricalRunTime and HistoricalQueueTime are int? and may be absent.
        int ConsecutiveFailureCount { get; }
        bool? Active { get; }
        // Args, Title and Subtitle are plain strings. This interface puts no format on Args, so
        // parsing it is up to the reader.
        string Args { get; }
        string Title { get; }
        string Subtitle { get; }
        int? HistoricalRunTime { get; }
        int? HistoricalQueueTime { get; }
        int RunCount { get; }
        int State { get; }
        DateTime? LastSuccessCompletedAt { get; }
        int? CreatorId { get; }

        TSchedule Schedule { get; }
        TSite Site { get; }
    }
}
