/*
 * Describes the read-only shape of a project record within the thirteen-member generic entity
 * family. Besides scalar ids, timestamps and permission flags, it links to the family's concrete
 * user and site types and to other projects of its own type, both as a single
 * ControllingPermissionsProject and as the InverseControllingPermissionsProject collection.
 */
using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository
{
  /// <summary>
  /// TProject comes first, then the other twelve parameters in the family's order; its constraints
  /// must be kept identical to every sibling's.
  /// </summary>
  internal interface IProject<TProject, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TProject : IProject<TProject, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TBackgroundJob : IBackgroundJob<TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TDatasource : IDatasource<TDatasource, TBackgroundJob, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TDomain : IDomain<TDomain, TBackgroundJob, TDatasource, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TExtract : IExtract<TExtract, TBackgroundJob, TDatasource, TDomain, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where THistSchedule : IHistSchedule<THistSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TSchedule : ISchedule<TSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TSite : ISite<TSite, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TSystemUser : ISystemUser<TSystemUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TTask, TUser, TView, TWorkbook>
    where TTask : ITask<TTask, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TUser, TView, TWorkbook>
    where TUser : IUser<TUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TView, TWorkbook>
    where TView : IView<TView, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TWorkbook>
    where TWorkbook : IWorkbook<TWorkbook, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView>
  {
    int Id { get; }
    string Name { get; }
    int OwnerId { get; }
    DateTime? CreatedAt { get; }
    DateTime? UpdatedAt { get; }
    string State { get; }
    string Description { get; }
    int SiteId { get; }
    int? Special { get; }
    Guid Luid { get; }
    // The three permission and insights flags are plain bool and always have a value, unlike the
    // nullable Special and parent ids.
    bool ControlledPermissionsEnabled { get; }
    int? ParentProjectId { get; }
    bool AdminInsightsEnabled { get; }
    bool NestedProjectsPermissionsIncluded { get; }
    int? ControllingPermissionsProjectId { get; }
    // Typed as TProject, so the family's own project class refers to another instance of itself;
    // nothing here ties it to ControllingPermissionsProjectId.
    TProject ControllingPermissionsProject { get; }
    TUser Owner { get; }
    TSite Site { get; }
    // A collection of TProject; the interface enforces no link between it and
    // ControllingPermissionsProject, so that relation depends on the implementation.
    ICollection<TProject> InverseControllingPermissionsProject { get; }
  }
}
