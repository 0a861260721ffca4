/*
 * Describes the read-only shape of a data source record within the same thirteen-member generic
 * entity family as the other entity interfaces here. Scalar members such as ids, sizes, timestamps
 * and flags sit alongside navigation members that return the family's concrete user, site and
 * extract types, so code written against the generic parameters reaches related records without
 * casts. Only getters are declared.
 */
using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository
{
  /// <summary>
  /// TDatasource comes first and the remaining twelve parameters follow; the constraints match
  /// those on IBackgroundJob and the other family members, so all thirteen parameter lists must be
  /// edited together.
  /// </summary>
  internal interface IDatasource<TDatasource, TBackgroundJob, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TDatasource : IDatasource<TDatasource, TBackgroundJob, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TBackgroundJob : IBackgroundJob<TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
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
    string Name { get; }
    string RepositoryUrl { get; }
    // Id, OwnerId, SiteId and ModifiedByUserId are plain int, while ProjectId, ParentWorkbookId,
    // CertifierUserId and the other numeric ids are nullable, so code reading the latter must
    // handle a missing value.
    int OwnerId { get; }
    DateTime? CreatedAt { get; }
    DateTime? UpdatedAt { get; }
    int? ProjectId { get; }
    long? Size { get; }
    int? LockVersion { get; }
    string State { get; }
    string DbClass { get; }
    string DbName { get; }
    string TableName { get; }
    int SiteId { get; }
    string Revision { get; }
    long? RepositoryDataId { get; }
    long? RepositoryExtractDataId { get; }
    string Embedded { get; }
    bool? IncrementableExtracts { get; }
    bool? RefreshableExtracts { get; }
    bool? DataEngineExtracts { get; }
    DateTime? ExtractsRefreshedAt { get; }
    DateTime? FirstPublishedAt { get; }
    bool? Connectable { get; }
    bool? IsHierarchical { get; }
    DateTime? ExtractsIncrementedAt { get; }
    Guid Luid { get; }
    int? AssetKeyId { get; }
    string DocumentVersion { get; }
    string Description { get; }
    int? ContentVersion { get; }
    int? ParentWorkbookId { get; }
    string HiddenName { get; }
    DateTime? LastPublishedAt { get; }
    string DataId { get; }
    string ReducedDataId { get; }
    int? RemoteQueryAgentId { get; }
    // UsingRemoteQueryAgent and IsCertified are plain bool, unlike the nullable extract flags
    // above, so they always read as true or false.
    bool UsingRemoteQueryAgent { get; }
    bool IsCertified { get; }
    string CertificationNote { get; }
    int? CertifierUserId { get; }
    string CertifierDetails { get; }
    short? ExtractEncryptionState { get; }
    string NlpSetting { get; }
    short? ExtractCreationPending { get; }
    string ParentType { get; }
    string NlpSettingNew { get; }
    int ModifiedByUserId { get; }
    string SeparatedDataId { get; }
    string TdsLuid { get; }
    string AskDataSetting { get; }
    string AskDataIndexing { get; }
    string AskDataCuratorFeedback { get; }
    string SeparatedReducedDataId { get; }
    // Two separate TUser navigations; nothing in this interface ties either one to OwnerId or
    // ModifiedByUserId.
    TUser ModifiedByUser { get; }
    TUser Owner { get; }
    TSite Site { get; }
    // A collection of the family's concrete extract type; TExtract is the same type whose
    // Datasource member returns TDatasource, so the two can be navigated in both directions at the
    // type level.
    ICollection<TExtract> Extracts { get; }
  }
}
