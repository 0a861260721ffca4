/*
 * Describes the read-only shape of a background job record as one member of a family of thirteen
 * entity interfaces bound together through generic parameters. An implementing class supplies
 * itself as TBackgroundJob and the matching concrete classes for every other entity, so the Site
 * member comes back as the caller's concrete site type with no cast. Only getters are declared,
 * and there are no methods.
 */
using System;

namespace Seldavex.PowerTools.Repository
{
  /// <summary>
  /// Each type parameter is constrained to its own interface, which takes the same thirteen
  /// parameters with itself first and the rest in a fixed order; adding or removing an entity type
  /// means editing the parameter list and constraints of every interface in the family together, or
  /// the constraints will no longer compile.
  /// </summary>
  internal interface IBackgroundJob<TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TBackgroundJob : IBackgroundJob<TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TDatasource : IDatasource<TDatasource, TBackgroundJob, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TDomain : IDomain<TDomain, TBackgroundJob, TDatasource, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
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
    string JobType { get; }
    // Many numeric and date members are nullable, so a missing value is distinct from zero or a
    // default date; the value-typed members Id, Luid and Overflow are not nullable and always
    // carry a value.
    int? Progress { get; }
    string Args { get; }
    string Notes { get; }
    DateTime? UpdatedAt { get; }
    DateTime? CreatedAt { get; }
    DateTime? CompletedAt { get; }
    DateTime? StartedAt { get; }
    string JobName { get; }
    int? FinishCode { get; }
    int? Priority { get; }
    string Title { get; }
    string CreatedOnWorker { get; }
    string ProcessedOnWorker { get; }
    string Link { get; }
    int? LockVersion { get; }
    string BackgrounderId { get; }
    int? SerialCollectionId { get; }
    int? SiteId { get; }
    string Subtitle { get; }
    string Language { get; }
    string Locale { get; }
    int? CorrelationId { get; }
    int? AttemptsRemaining { get; }
    Guid Luid { get; }
    long? JobRank { get; }
    int? QueueId { get; }
    bool Overflow { get; }
    DateTime? PromotedAt { get; }
    int? TaskId { get; }
    bool? RunNow { get; }
    int? CreatorId { get; }
    // Typed as TSite, the family's own site class, rather than as the ISite interface.
    TSite Site { get; }
  }
}
