/*
 * Describes the read-only shape of a domain record within the thirteen-member generic entity
 * family, exposing a few scalar members and a collection of the family's concrete system-user
 * type. Only getters are declared, and SystemUsers is the only member that returns another family
 * type.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository
{
  /// <summary>
  /// TDomain leads and the other twelve parameters follow in the family's fixed order; because
  /// every parameter is constrained to its own interface, an implementation can only be
  /// instantiated with a complete, consistent set of concrete entity classes.
  /// </summary>
  internal interface IDomain<TDomain, TBackgroundJob, TDatasource, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TDomain : IDomain<TDomain, TBackgroundJob, TDatasource, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TBackgroundJob : IBackgroundJob<TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TDatasource : IDatasource<TDatasource, TBackgroundJob, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TExtract : IExtract<TExtract, TBackgroundJob, TDatasource, TDomain, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where THistSchedule : IHistSchedule<THistSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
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
    string Name { get; }
    string ShortName { get; }
    // Active is a nullable bool, so a domain can report true, false or no value; callers testing
    // it must treat null separately.
    bool? Active { get; }
    string Family { get; }
    // Typed as ICollection of TSystemUser, so the implementer decides the concrete collection and
    // whether it can be changed through the collection's own methods.
    ICollection<TSystemUser> SystemUsers { get; }
  }
}
