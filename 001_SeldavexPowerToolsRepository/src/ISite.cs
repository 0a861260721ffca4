/*
 * Describes a site row as read-only properties: its settings, quotas and feature switches, plus
 * collections of the content and jobs that belong to it. It shares the thirteen-parameter pattern
 * of its sibling entity interfaces, so a concrete site type is always paired with concrete types
 * for every other entity. ITask, IUser and IView each expose a Site property of type TSite, so the
 * site is the common record reached from all three. The interface has no access modifier, so it is
 * internal to its assembly.
 */
using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository
{
    interface ISite<TSite, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSystemUser, TTask, TUser, TView, TWorkbook>
         where TSite : ISite<TSite, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSystemUser, TTask, TUser, TView, TWorkbook>
         where TBackgroundJob : IBackgroundJob<TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
         where TDatasource : IDatasource<TDatasource, TBackgroundJob, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
         where TDomain : IDomain<TDomain, TBackgroundJob, TDatasource, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
         where TExtract : IExtract<TExtract, TBackgroundJob, TDatasource, TDomain, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
         where THistSchedule : IHistSchedule<THistSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
         where TProject : IProject<TProject, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
         where TSchedule : ISchedule<TSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
         where TSystemUser : ISystemUser<TSystemUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TTask, TUser, TView, TWorkbook>
         where TTask : ITask<TTask, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TUser, TView, TWorkbook>
         where TUser : IUser<TUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TView, TWorkbook>
         where TView : IView<TView, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TWorkbook>
         where TWorkbook : IWorkbook<TWorkbook, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView>
    {
        // Id and Luid are non-nullable, so every site carries both. Name, UrlNamespace and Status
        // are plain strings, and nothing here constrains whether they are empty.
        int Id { get; }
        string Name { get; }
        string UrlNamespace { get; }
        string Status { get; }
        DateTime? CreatedAt { get; }
        DateTime? UpdatedAt { get; }
        // UserQuota is an int, while StorageQuota, SandboxStorageQuota and
        // PersonalSpaceStorageQuota are long, so the storage figures can go past the int limit of
        // about 2.1 billion; narrowing them to int would overflow for such values.
        int? UserQuota { get; }
        // Some switches are plain bool or int and always have a value, for example
        // ContentAdminMode, AuthoringDisabled and AllowLiveQuerySync. Others are nullable and may
        // be absent, so readers must handle the two groups differently when choosing defaults.
        int ContentAdminMode { get; }
        long? StorageQuota { get; }
        // MetricsLevel, CacheWarmupThreshold, MaterializedViewsMode and WebExtractionEnabled are
        // short, and ExtractEncryptionMode is short?. Copying them into int fields widens without
        // loss, but going the other way needs an explicit cast.
        short MetricsLevel { get; }
        string StatusReason { get; }
        bool? SubscriptionsEnabled { get; }
        string CustomSubscriptionFooter { get; }
        string CustomSubscriptionEmail { get; }
        Guid Luid { get; }
        int? QueryLimit { get; }
        bool AuthoringDisabled { get; }
        bool? SheetImageEnabled { get; }
        int RefreshTokenSetting { get; }
        bool? VersionHistoryEnabled { get; }
        bool? NotificationEnabled { get; }
        int? ContentVersionLimit { get; }
        bool? SubscribeOthersEnabled { get; }
        int? LockVersion { get; }
        bool? GuestAccessEnabled { get; }
        bool? SupportAccessEnabled { get; }
        bool? CacheWarmupEnabled { get; }
        short CacheWarmupThreshold { get; }
        bool? DataAlertsEnabled { get; }
        bool AllowLiveQuerySync { get; }
        bool? CommentingEnabled { get; }
        bool? SelfServiceSchedulesEnabled { get; }
        int? TierInteractorCapacity { get; }
        int? TierBasicUserCapacity { get; }
        int? TierAuthorCapacity { get; }
        bool? VizInTooltipEnabled { get; }
        int? ProtocolCacheLifetime { get; }
        int? ProtocolGroupSizeLimit { get; }
        bool? CommentingMentionsEnabled { get; }
        bool? MixedContentEnabled { get; }
        bool? SiteInviteNotificationEnabled { get; }
        short? ExtractEncryptionMode { get; }
        bool FlowsEnabled { get; }
        bool MaterializedViewsEnabled { get; }
        bool? AllowSubscriptionsAttachPdf { get; }
        short MaterializedViewsMode { get; }
        string StartPageUri { get; }
        bool? AfeEnabled { get; }
        bool? SandboxEnabled { get; }
        bool? VizRecsEnabled { get; }
        bool BiometricsMobileEnabled { get; }
        bool IbaEnabled { get; }
        bool? NamedSharingEnabled { get; }
        long? SandboxStorageQuota { get; }
        bool SandboxDatasourcesEnabled { get; }
        bool SandboxFlowsEnabled { get; }
        bool CatalogingEnabled { get; }
        bool DerivedPermissionsEnabled { get; }
        bool? VizRecsUsernameEnabled { get; }
        int UserVisibility { get; }
        int RequestAccess { get; }
        // AskDataMode is the only string in this interface marked nullable with a question mark;
        // the other strings carry no annotation.
        string? AskDataMode { get; }
        bool? RunNowEnabled { get; }
        // WebExtractionEnabled is a short rather than a bool, so it holds a number, not true or
        // false, and comparisons must use numeric values.
        short WebExtractionEnabled { get; }
        bool? MetricsEnabled { get; }
        bool? WebEditingEnabled { get; }
        bool NotifySiteAdminsOnThrottle { get; }
        bool? ObfuscationEnabled { get; }
        bool? FlowAutoSaveEnabled { get; }
        string TimeZone { get; }
        bool? PublicCollectionsEnabled { get; }
        bool SelfServiceScheduleForRefreshEnabled { get; }
        bool SelfServiceScheduleForFlowEnabled { get; }
        bool? AutoSuspendRefreshEnabled { get; }
        int AutoSuspendRefreshInactivityWindow { get; }
        bool? WebZoneContentEnabled { get; }
        bool? PersonalSpaceEnabled { get; }
        long? PersonalSpaceStorageQuota { get; }

        // The site exposes eight collections of related records. It declares none for domains,
        // schedules, history rows or system users, so those are reached through other entities:
        // ISystemUser.Domain, ITask.Schedule, ISchedule.HistSchedules and IUser.SystemUser.
        ICollection<TBackgroundJob> BackgroundJobs { get; }
        ICollection<TDatasource> Datasources { get; }
        ICollection<TExtract> Extracts { get; }
        ICollection<TProject> Projects { get; }
        ICollection<TTask> Tasks { get; }
        ICollection<TUser> Users { get; }
        ICollection<TView> Views { get; }
        ICollection<TWorkbook> Workbooks { get; }
    }
}
