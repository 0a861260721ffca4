/*
 * Describes the read-only shape of a schedule history record within the thirteen-member generic
 * entity family, exposing schedule settings such as day masks and minute bounds. Its one
 * navigation member returns the family's concrete schedule type.
 */
using System;

namespace Seldavex.PowerTools.Repository
{
  /// <summary>
  /// THistSchedule comes first, then the other twelve parameters; keep this list and its
  /// constraints in step with every sibling interface.
  /// </summary>
  internal interface IHistSchedule<THistSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where THistSchedule : IHistSchedule<THistSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TBackgroundJob : IBackgroundJob<TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TDatasource : IDatasource<TDatasource, TBackgroundJob, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TDomain : IDomain<TDomain, TBackgroundJob, TDatasource, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TExtract : IExtract<TExtract, TBackgroundJob, TDatasource, TDomain, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TProject : IProject<TProject, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TSchedule : ISchedule<TSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TSite : ISite<TSite, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TSystemUser : ISystemUser<TSystemUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TTask, TUser, TView, TWorkbook>
    where TTask : ITask<TTask, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TUser, TView, TWorkbook>
    where TUser : IUser<TUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TView, TWorkbook>
    where TView : IView<TView, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TWorkbook>
    where TWorkbook : IWorkbook<TWorkbook, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView>
  {
    int Id { get; }
    int? ScheduleId { get; }
    string Name { get; }
    int? ScheduleType { get; }
    int? Priority { get; }
    int? ScheduledAction { get; }
    bool? IsSerial { get; }
    // Both masks are nullable int, so an absent mask is distinct from a mask of zero.
    int? DayOfWeekMask { get; }
    int? DayOfMonthMask { get; }
    // StartAtMinute, MinuteInterval and EndAtMinute are each nullable int, so any of them may be
    // missing independently of the others.
    int? StartAtMinute { get; }
    int? MinuteInterval { get; }
    int? EndAtMinute { get; }
    // EndScheduleAt is the only date member, and it is nullable.
    DateTime? EndScheduleAt { get; }
    // Returns TSchedule; ScheduleId is nullable, so a record may carry no schedule id, and nothing
    // in this interface links the two members.
    TSchedule Schedule { get; }
  }
}
