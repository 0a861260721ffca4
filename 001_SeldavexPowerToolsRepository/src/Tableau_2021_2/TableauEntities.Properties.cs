// Properties of the entity classes, from the columns the context maps and the members the entity interfaces expose.
using System;
using System.Collections.Generic;

#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_2
{
    partial class BackgroundJob : IBackgroundJob<BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>
    {
        public int Id { get; set; }
        public string Args { get; set; }
        public int? AttemptsRemaining { get; set; }
        public string BackgrounderId { get; set; }
        public DateTime? CompletedAt { get; set; }
        public int? CorrelationId { get; set; }
        public DateTime? CreatedAt { get; set; }
        public string CreatedOnWorker { get; set; }
        public int? CreatorId { get; set; }
        public int? FinishCode { get; set; }
        public string JobName { get; set; }
        public long? JobRank { get; set; }
        public string JobType { get; set; }
        public string Language { get; set; }
        public string Link { get; set; }
        public string Locale { get; set; }
        public int? LockVersion { get; set; }
        public Guid Luid { get; set; }
        public string Notes { get; set; }
        public bool Overflow { get; set; }
        public int? Priority { get; set; }
        public string ProcessedOnWorker { get; set; }
        public int? Progress { get; set; }
        public DateTime? PromotedAt { get; set; }
        public int? QueueId { get; set; }
        public bool? RunNow { get; set; }
        public int? SerialCollectionId { get; set; }
        public int? SiteId { get; set; }
        public DateTime? StartedAt { get; set; }
        public string Subtitle { get; set; }
        public int? TaskId { get; set; }
        public string Title { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public virtual Site Site { get; set; }
    }

    partial class Container : IContainer<Container, ContainerContent>
    {
        public int Id { get; set; }
        public string ContainerType { get; set; }
        public DateTime CreatedAt { get; set; }
        public string Description { get; set; }
        public Guid Luid { get; set; }
        public string Name { get; set; }
        public Guid OwnerLuid { get; set; }
        public Guid SiteLuid { get; set; }
        public int? StorageQuota { get; set; }
        public DateTime UpdatedAt { get; set; }
        public virtual ICollection<ContainerContent> ContainerContents { get; set; }
    }

    partial class ContainerContent : IContainerContent<ContainerContent, Container>
    {
        public int Id { get; set; }
        public Guid ContainerLuid { get; set; }
        public Guid ContentLuid { get; set; }
        public string ContentType { get; set; }
        public string Name { get; set; }
        public bool RequiresNameUniqueness { get; set; }
        public Guid SiteLuid { get; set; }
        public virtual Container ContainerLu { get; set; }
    }

    partial class Datasource : IDatasource<Datasource, BackgroundJob, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>
    {
        public int Id { get; set; }
        public string AskDataCuratorFeedback { get; set; }
        public string AskDataIndexing { get; set; }
        public string AskDataIndexingNew { get; set; }
        public string AskDataSetting { get; set; }
        public int? AssetKeyId { get; set; }
        public string CertificationNote { get; set; }
        public string CertifierDetails { get; set; }
        public int? CertifierUserId { get; set; }
        public bool? Connectable { get; set; }
        public int? ContentVersion { get; set; }
        public DateTime? CreatedAt { get; set; }
        public bool? DataEngineExtracts { get; set; }
        public string DataId { get; set; }
        public string DbClass { get; set; }
        public string DbName { get; set; }
        public string Description { get; set; }
        public string DocumentVersion { get; set; }
        public string Embedded { get; set; }
        public short? ExtractCreationPending { get; set; }
        public short? ExtractEncryptionState { get; set; }
        public string ExtractStorageFormat { get; set; }
        public DateTime? ExtractsIncrementedAt { get; set; }
        public DateTime? ExtractsRefreshedAt { get; set; }
        public DateTime? FirstPublishedAt { get; set; }
        public string HiddenName { get; set; }
        public bool? IncrementableExtracts { get; set; }
        public bool IsCertified { get; set; }
        public bool? IsHierarchical { get; set; }
        public DateTime? LastPublishedAt { get; set; }
        public int? LockVersion { get; set; }
        public Guid Luid { get; set; }
        public int ModifiedByUserId { get; set; }
        public string Name { get; set; }
        public string NlpSetting { get; set; }
        public string NlpSettingNew { get; set; }
        public int OwnerId { get; set; }
        public string ParentType { get; set; }
        public int? ParentWorkbookId { get; set; }
        public int? ProjectId { get; set; }
        public string ReducedDataId { get; set; }
        public bool? RefreshableExtracts { get; set; }
        public int? RemoteQueryAgentId { get; set; }
        public long? RepositoryDataId { get; set; }
        public long? RepositoryExtractDataId { get; set; }
        public string RepositoryUrl { get; set; }
        public string Revision { get; set; }
        public string SeparatedDataId { get; set; }
        public string SeparatedReducedDataId { get; set; }
        public int SiteId { get; set; }
        public long? Size { get; set; }
        public string State { get; set; }
        public string TableName { get; set; }
        public string TdsLuid { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public bool UsingRemoteQueryAgent { get; set; }
        public virtual ICollection<Extract> Extracts { get; set; }
        public virtual User ModifiedByUser { get; set; }
        public virtual User Owner { get; set; }
        public virtual Project Project { get; set; }
        public virtual Site Site { get; set; }
    }

    partial class Domain : IDomain<Domain, BackgroundJob, Datasource, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>
    {
        public int Id { get; set; }
        public bool? Active { get; set; }
        public string Family { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public virtual ICollection<SystemUser> SystemUsers { get; set; }
    }

    partial class Extract : IExtract<Extract, BackgroundJob, Datasource, Domain, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>
    {
        public int Id { get; set; }
        public DateTime? CreatedAt { get; set; }
        public int? DatasourceId { get; set; }
        public string Descriptor { get; set; }
        public string EncryptionKeyId { get; set; }
        public int SiteId { get; set; }
        public long? Size { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public int? WorkbookId { get; set; }
        public virtual Datasource Datasource { get; set; }
        public virtual Site Site { get; set; }
        public virtual Workbook Workbook { get; set; }
    }

    partial class HistSchedule : IHistSchedule<HistSchedule, BackgroundJob, Datasource, Domain, Extract, Project, Schedule, Site, SystemUser, Task, User, View, Workbook>
    {
        public int Id { get; set; }
        public int? DayOfMonthMask { get; set; }
        public int? DayOfWeekMask { get; set; }
        public int? EndAtMinute { get; set; }
        public DateTime? EndScheduleAt { get; set; }
        public bool? IsSerial { get; set; }
        public int? MinuteInterval { get; set; }
        public string Name { get; set; }
        public int? Priority { get; set; }
        public int? ScheduleId { get; set; }
        public int? ScheduleType { get; set; }
        public int? ScheduledAction { get; set; }
        public int? StartAtMinute { get; set; }
        public virtual Schedule Schedule { get; set; }
    }

    partial class HistTask : IHistTask
    {
        public int Id { get; set; }
        public int? Priority { get; set; }
        public int? State { get; set; }
        public int? TaskId { get; set; }
        public string Type { get; set; }
    }

    partial class HistoricalEvent : IHistoricalEvent
    {
        public int Id { get; set; }
        public DateTime CreatedAt { get; set; }
        public string Details { get; set; }
        public int? DurationInMs { get; set; }
        public int? HistActorSiteId { get; set; }
        public int? HistActorUserId { get; set; }
        public int? HistCapabilityId { get; set; }
        public int? HistCollectionId { get; set; }
        public int? HistColumnId { get; set; }
        public int? HistCommentId { get; set; }
        public int? HistConfigId { get; set; }
        public int? HistDataConnectionId { get; set; }
        public int? HistDataQualityIndicatorId { get; set; }
        public int? HistDataRoleId { get; set; }
        public int? HistDatabaseId { get; set; }
        public int? HistDatasourceId { get; set; }
        public int? HistFlowDraftId { get; set; }
        public int? HistFlowId { get; set; }
        public int? HistGroupId { get; set; }
        public int? HistLicensingRoleId { get; set; }
        public int? HistMetricId { get; set; }
        public int? HistProjectId { get; set; }
        public int? HistPublishedConnectionId { get; set; }
        public int? HistRemoteAgentId { get; set; }
        public int? HistScheduleId { get; set; }
        public int? HistTableId { get; set; }
        public int? HistTagId { get; set; }
        public int? HistTargetSiteId { get; set; }
        public int? HistTargetUserId { get; set; }
        public int? HistTaskId { get; set; }
        public int? HistViewId { get; set; }
        public int? HistWorkbookId { get; set; }
        public int HistoricalEventTypeId { get; set; }
        public bool? IsFailure { get; set; }
        public string Worker { get; set; }
    }

    partial class Project : IProject<Project, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Schedule, Site, SystemUser, Task, User, View, Workbook>
    {
        public int Id { get; set; }
        public bool AdminInsightsEnabled { get; set; }
        public bool ControlledPermissionsEnabled { get; set; }
        public int? ControllingPermissionsProjectId { get; set; }
        public DateTime? CreatedAt { get; set; }
        public string Description { get; set; }
        public Guid Luid { get; set; }
        public string Name { get; set; }
        public bool NestedProjectsPermissionsIncluded { get; set; }
        public int OwnerId { get; set; }
        public int? ParentProjectId { get; set; }
        public int SiteId { get; set; }
        public int? Special { get; set; }
        public string State { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public virtual ICollection<Datasource> Datasources { get; set; }
        public virtual ICollection<Project> InverseControllingPermissionsProject { get; set; }
        public virtual ICollection<Project> InverseParentProject { get; set; }
        public virtual ICollection<Workbook> Workbooks { get; set; }
        public virtual Project ControllingPermissionsProject { get; set; }
        public virtual User Owner { get; set; }
        public virtual Project ParentProject { get; set; }
        public virtual Site Site { get; set; }
    }

    partial class Schedule : ISchedule<Schedule, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Site, SystemUser, Task, User, View, Workbook>
    {
        public int Id { get; set; }
        public bool Actionable { get; set; }
        public bool? Active { get; set; }
        public DateTime? CreatedAt { get; set; }
        public int? DayOfMonthMask { get; set; }
        public int? DayOfWeekMask { get; set; }
        public int DefinedBy { get; set; }
        public int? EndAtMinute { get; set; }
        public DateTime? EndScheduleAt { get; set; }
        public bool? Hidden { get; set; }
        public bool? LinkedTaskEnabled { get; set; }
        public int? LockVersion { get; set; }
        public Guid Luid { get; set; }
        public int? MinuteInterval { get; set; }
        public string Name { get; set; }
        public int? Priority { get; set; }
        public DateTime? RunNextAt { get; set; }
        public int? ScheduleType { get; set; }
        public int? ScheduledAction { get; set; }
        public int? SerialCollectionId { get; set; }
        public int? StartAtMinute { get; set; }
        public string Timezoneid { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public virtual ICollection<HistSchedule> HistSchedules { get; set; }
        public virtual ICollection<Task> Tasks { get; set; }
    }

    partial class Site : ISite<Site, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, SystemUser, Task, User, View, Workbook>
    {
        public int Id { get; set; }
        public bool? AfeEnabled { get; set; }
        public bool AllowLiveQuerySync { get; set; }
        public bool? AllowSubscriptionsAttachPdf { get; set; }
        public string AskDataMode { get; set; }
        public bool AuthoringDisabled { get; set; }
        public bool? AutoSuspendRefreshEnabled { get; set; }
        public int AutoSuspendRefreshInactivityWindow { get; set; }
        public bool BiometricsMobileEnabled { get; set; }
        public bool? CacheWarmupEnabled { get; set; }
        public short CacheWarmupThreshold { get; set; }
        public bool CatalogingEnabled { get; set; }
        public bool? CommentingEnabled { get; set; }
        public bool? CommentingMentionsEnabled { get; set; }
        public int ContentAdminMode { get; set; }
        public int? ContentVersionLimit { get; set; }
        public DateTime? CreatedAt { get; set; }
        public string CustomSubscriptionEmail { get; set; }
        public string CustomSubscriptionFooter { get; set; }
        public bool? DataAlertsEnabled { get; set; }
        public bool DerivedPermissionsEnabled { get; set; }
        public short? ExtractEncryptionMode { get; set; }
        public bool? FlowAutoSaveEnabled { get; set; }
        public bool FlowsEnabled { get; set; }
        public bool? GuestAccessEnabled { get; set; }
        public bool IbaEnabled { get; set; }
        public int? LockVersion { get; set; }
        public Guid Luid { get; set; }
        public bool MaterializedViewsEnabled { get; set; }
        public short MaterializedViewsMode { get; set; }
        public bool? MetricsEnabled { get; set; }
        public short MetricsLevel { get; set; }
        public bool? MixedContentEnabled { get; set; }
        public string Name { get; set; }
        public bool? NamedSharingEnabled { get; set; }
        public bool? NotificationEnabled { get; set; }
        public bool NotifySiteAdminsOnThrottle { get; set; }
        public bool? ObfuscationEnabled { get; set; }
        public bool? PersonalSpaceEnabled { get; set; }
        public long? PersonalSpaceStorageQuota { get; set; }
        public int? ProtocolCacheLifetime { get; set; }
        public int? ProtocolGroupSizeLimit { get; set; }
        public bool? PublicCollectionsEnabled { get; set; }
        public int? QueryLimit { get; set; }
        public int RefreshTokenSetting { get; set; }
        public int RequestAccess { get; set; }
        public bool? RunNowEnabled { get; set; }
        public bool SandboxDatasourcesEnabled { get; set; }
        public bool? SandboxEnabled { get; set; }
        public bool SandboxFlowsEnabled { get; set; }
        public long? SandboxStorageQuota { get; set; }
        public bool SelfServiceScheduleForFlowEnabled { get; set; }
        public bool SelfServiceScheduleForRefreshEnabled { get; set; }
        public bool? SelfServiceSchedulesEnabled { get; set; }
        public bool? SheetImageEnabled { get; set; }
        public bool? SiteInviteNotificationEnabled { get; set; }
        public string StartPageUri { get; set; }
        public string Status { get; set; }
        public string StatusReason { get; set; }
        public long? StorageQuota { get; set; }
        public bool? SubscribeOthersEnabled { get; set; }
        public bool? SubscriptionsEnabled { get; set; }
        public bool? SupportAccessEnabled { get; set; }
        public int? TierAuthorCapacity { get; set; }
        public int? TierBasicUserCapacity { get; set; }
        public int? TierInteractorCapacity { get; set; }
        public string TimeZone { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public string UrlNamespace { get; set; }
        public int? UserQuota { get; set; }
        public int UserVisibility { get; set; }
        public bool? VersionHistoryEnabled { get; set; }
        public bool? VizInTooltipEnabled { get; set; }
        public bool? VizRecsEnabled { get; set; }
        public bool? VizRecsUsernameEnabled { get; set; }
        public bool? WebEditingEnabled { get; set; }
        public short WebExtractionEnabled { get; set; }
        public bool? WebZoneContentEnabled { get; set; }
        public virtual ICollection<BackgroundJob> BackgroundJobs { get; set; }
        public virtual ICollection<Datasource> Datasources { get; set; }
        public virtual ICollection<Extract> Extracts { get; set; }
        public virtual ICollection<Project> Projects { get; set; }
        public virtual ICollection<Task> Tasks { get; set; }
        public virtual ICollection<User> Users { get; set; }
        public virtual ICollection<View> Views { get; set; }
        public virtual ICollection<Workbook> Workbooks { get; set; }
    }

    partial class SystemUser : ISystemUser<SystemUser, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, Task, User, View, Workbook>
    {
        public int Id { get; set; }
        public DateTime? ActivatedAt { get; set; }
        public string ActivationCode { get; set; }
        public int? AdminLevel { get; set; }
        public int? AssetKeyId { get; set; }
        public string AuthUserId { get; set; }
        public DateTime? CreatedAt { get; set; }
        public bool? CustomDisplayName { get; set; }
        public DateTime? DeletedAt { get; set; }
        public int DomainId { get; set; }
        public string Email { get; set; }
        public int FailedLoginAttempts { get; set; }
        public bool ForcePasswordUpdate { get; set; }
        public string FriendlyName { get; set; }
        public string HashedPassword { get; set; }
        public string Keychain { get; set; }
        public DateTime? LastFailedLogin { get; set; }
        public DateTime? LastPasswordUpdate { get; set; }
        public int? LockVersion { get; set; }
        public string Name { get; set; }
        public string ProtectedPassword { get; set; }
        public bool ProtectedPasswordBadFormat { get; set; }
        public string Salt { get; set; }
        public string State { get; set; }
        public bool? Sys { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public virtual ICollection<User> Users { get; set; }
        public virtual Domain Domain { get; set; }
    }

    partial class Task : ITask<Task, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, User, View, Workbook>
    {
        public int Id { get; set; }
        public bool? Active { get; set; }
        public string Args { get; set; }
        public int ConsecutiveFailureCount { get; set; }
        public DateTime? CreatedAt { get; set; }
        public int? CreatorId { get; set; }
        public int? HistoricalQueueTime { get; set; }
        public int? HistoricalRunTime { get; set; }
        public DateTime? LastSuccessCompletedAt { get; set; }
        public Guid Luid { get; set; }
        public int? ObjId { get; set; }
        public string ObjType { get; set; }
        public int? Priority { get; set; }
        public int RunCount { get; set; }
        public int? ScheduleId { get; set; }
        public int? SiteId { get; set; }
        public int State { get; set; }
        public string Subtitle { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public virtual Schedule Schedule { get; set; }
        public virtual Site Site { get; set; }
    }

    partial class User : IUser<User, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, View, Workbook>
    {
        public int Id { get; set; }
        public DateTime? CreatedAt { get; set; }
        public bool? ExtractsRequired { get; set; }
        public int? LockVersion { get; set; }
        public DateTime? LoginAt { get; set; }
        public Guid Luid { get; set; }
        public string Nonce { get; set; }
        public int? RawDataSuppressorTristate { get; set; }
        public int? RowLimit { get; set; }
        public int SiteId { get; set; }
        public int? SiteRoleId { get; set; }
        public int? StorageLimit { get; set; }
        public bool? SystemAdminAuto { get; set; }
        public int SystemUserId { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public virtual ICollection<Datasource> DatasourceModifiedByUsers { get; set; }
        public virtual ICollection<Datasource> DatasourceOwners { get; set; }
        public virtual ICollection<Project> Projects { get; set; }
        public virtual ICollection<View> Views { get; set; }
        public virtual ICollection<Workbook> WorkbookModifiedByUsers { get; set; }
        public virtual ICollection<Workbook> WorkbookOwners { get; set; }
        public virtual Site Site { get; set; }
        public virtual SystemUser SystemUser { get; set; }
    }

    partial class View : IView<View, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, Workbook>
    {
        public int Id { get; set; }
        public string Caption { get; set; }
        public DateTime? CreatedAt { get; set; }
        public int? DatasourceId { get; set; }
        public string Description { get; set; }
        public int? EditCount { get; set; }
        public string Fields { get; set; }
        public DateTime? FirstPublishedAt { get; set; }
        public DateTime? ForCacheUpdatedAt { get; set; }
        public int? Index { get; set; }
        public bool IsDeleted { get; set; }
        public bool? Locked { get; set; }
        public Guid Luid { get; set; }
        public string Name { get; set; }
        public int OwnerId { get; set; }
        public bool? Published { get; set; }
        public int? ReadCount { get; set; }
        public long? RepositoryDataId { get; set; }
        public string RepositoryUrl { get; set; }
        public string Revision { get; set; }
        public string SheetId { get; set; }
        public string Sheettype { get; set; }
        public int SiteId { get; set; }
        public string State { get; set; }
        public string ThumbnailId { get; set; }
        public string Title { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public int WorkbookId { get; set; }
        public virtual User Owner { get; set; }
        public virtual Site Site { get; set; }
        public virtual Workbook Workbook { get; set; }
    }

    partial class Workbook : IWorkbook<Workbook, BackgroundJob, Datasource, Domain, Extract, HistSchedule, Project, Schedule, Site, SystemUser, Task, User, View>
    {
        public int Id { get; set; }
        public int? AssetKeyId { get; set; }
        public string Checksum { get; set; }
        public int? ContentVersion { get; set; }
        public DateTime? CreatedAt { get; set; }
        public bool DataEngineExtracts { get; set; }
        public string DataId { get; set; }
        public int? DefaultViewIndex { get; set; }
        public string Description { get; set; }
        public bool DisplayTabs { get; set; }
        public string DocumentVersion { get; set; }
        public string Embedded { get; set; }
        public short? ExtractCreationPending { get; set; }
        public short? ExtractEncryptionState { get; set; }
        public short? ExtractStorageFormat { get; set; }
        public DateTime? ExtractsIncrementedAt { get; set; }
        public DateTime? ExtractsRefreshedAt { get; set; }
        public DateTime? FirstPublishedAt { get; set; }
        public bool IncrementableExtracts { get; set; }
        public bool IsDeleted { get; set; }
        public bool? IsPrivate { get; set; }
        public DateTime? LastPublishedAt { get; set; }
        public int? LockVersion { get; set; }
        public Guid Luid { get; set; }
        public int? ModifiedByUserId { get; set; }
        public string Name { get; set; }
        public int OwnerId { get; set; }
        public int? ParentWorkbookId { get; set; }
        public string PrimaryContentUrl { get; set; }
        public int? ProjectId { get; set; }
        public bool PublishedAllSheets { get; set; }
        public string ReducedDataId { get; set; }
        public bool RefreshableExtracts { get; set; }
        public long? RepositoryDataId { get; set; }
        public long? RepositoryExtractDataId { get; set; }
        public string RepositoryUrl { get; set; }
        public string Revision { get; set; }
        public string ShareDescription { get; set; }
        public bool? ShowToolbar { get; set; }
        public int SiteId { get; set; }
        public long? Size { get; set; }
        public string State { get; set; }
        public int? ThumbUser { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public string Version { get; set; }
        public int? ViewCount { get; set; }
        public virtual ICollection<Extract> Extracts { get; set; }
        public virtual ICollection<View> Views { get; set; }
        public virtual User ModifiedByUser { get; set; }
        public virtual User Owner { get; set; }
        public virtual Project Project { get; set; }
        public virtual Site Site { get; set; }
    }
}
