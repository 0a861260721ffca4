#pragma warning disable CA1822
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Npgsql.PostgresTypes;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal partial class Site
    {
        public virtual bool AdminInsightsCreationEnabled { get; set; }
        public virtual bool? AdminInsightsEnabled { get; set; }
        public virtual int AdminInsightsPublishFrequency { get; set; }
        public virtual bool? AfeEnabled { get; set; }
        public virtual bool AllowLiveQuerySync { get; set; }
        public virtual bool? AllowSubscriptionsAttachPdf { get; set; }
        public virtual bool? AlwaysAllowEmbedCodeAccess { get; set; }
        public virtual string? AskDataMode { get; set; }
        public virtual bool AttributeCaptureEnabled { get; set; }
        public virtual bool AuthoringDisabled { get; set; }
        public virtual bool? AutoSuspendRefreshEnabled { get; set; }
        public virtual int AutoSuspendRefreshInactivityWindow { get; set; }
        public virtual bool? BackgrounderGovernanceDefaultLimitEnabled { get; set; }
        public virtual bool BiometricsMobileEnabled { get; set; }
        public virtual bool? CacheWarmupEnabled { get; set; }
        public virtual short CacheWarmupThreshold { get; set; }
        public virtual bool CatalogingEnabled { get; set; }
        public virtual bool CmekAvailable { get; set; }
        public virtual bool? CollectionsEnabled { get; set; }
        public virtual bool? CommentingEnabled { get; set; }
        public virtual bool? CommentingMentionsEnabled { get; set; }
        public virtual int ContentAdminMode { get; set; }
        public virtual bool ContentMigrationToolEnabled { get; set; }
        public virtual int? ContentVersionLimit { get; set; }
        public virtual DateTime? CreatedAt { get; set; }
        public virtual string? CustomSubscriptionEmail { get; set; }
        public virtual string? CustomSubscriptionFooter { get; set; }
        public virtual bool? DataAlertsEnabled { get; set; }
        public virtual bool? DataChangeDiscoveryEnabled { get; set; }
        public virtual bool? DataOrientationEnabled { get; set; }
        public virtual bool DataOrientationGuestUsersEnabled { get; set; }
        public virtual bool? DataStoryEnabled { get; set; }
        public virtual bool DerivedPermissionsEnabled { get; set; }
        public virtual string? DomainAllowlist { get; set; }
        public virtual bool? DqwSubscriptionsEnabled { get; set; }
        public virtual bool EasEnabled { get; set; }
        public virtual bool? EinsteinInFlowEnabled { get; set; }
        public virtual bool? ExplainDataEnabled { get; set; }
        public virtual short? ExtractEncryptionMode { get; set; }
        public virtual bool? FlowAutoSaveEnabled { get; set; }
        public virtual bool FlowOutputSubscriptionsDataAsEmailAttachmentEnabled { get; set; }
        public virtual bool? FlowOutputSubscriptionsDataInEmailBodyEnabled { get; set; }
        public virtual bool? FlowOutputSubscriptionsEnabled { get; set; }
        public virtual bool FlowParametersAnyTypeEnabled { get; set; }
        public virtual bool? FlowParametersEnabled { get; set; }
        public virtual bool FlowsEnabled { get; set; }
        public virtual bool? GuestAccessEnabled { get; set; }
        public virtual bool IbaEnabled { get; set; }
        public virtual int Id { get; set; }
        public virtual bool? LinkedTasksEnabled { get; set; }
        public virtual bool? LinkedTasksRunNowEnabled { get; set; }
        public virtual int? LockVersion { get; set; }
        public virtual Guid Luid { get; set; }
        public virtual bool MaterializedViewsEnabled { get; set; }
        public virtual short MaterializedViewsMode { get; set; }
        public virtual bool? MetricsEnabled { get; set; }
        public virtual short MetricsLevel { get; set; }
        public virtual bool? MetricsSnapshottingEnabled { get; set; }
        public virtual string? MetricsSnapshottingTimeZone { get; set; }
        public virtual string MfaEnforcementStatus { get; set; } = null!;
        public virtual bool? MixedContentEnabled { get; set; }
        public virtual string Name { get; set; } = null!;
        public virtual bool? NamedSharingEnabled { get; set; }
        public virtual bool? NotificationEnabled { get; set; }
        public virtual bool NotifySiteAdminsOnThrottle { get; set; }
        public virtual bool? ObfuscationEnabled { get; set; }
        public virtual bool? PersonalSpaceEnabled { get; set; }
        public virtual long? PersonalSpaceStorageQuota { get; set; }
        public virtual int? ProtocolCacheLifetime { get; set; }
        public virtual int? ProtocolGroupSizeLimit { get; set; }
        public virtual bool? PublicCollectionsEnabled { get; set; }
        public virtual bool PublishToSalesforceEnabled { get; set; }
        public virtual int? QueryLimit { get; set; }
        public virtual int RefreshTokenSetting { get; set; }
        public virtual int RequestAccess { get; set; }
        public virtual bool? RunNowEnabled { get; set; }
        public virtual bool SandboxDatasourcesEnabled { get; set; }
        public virtual bool? SandboxEnabled { get; set; }
        public virtual bool SandboxFlowsEnabled { get; set; }
        public virtual long? SandboxStorageQuota { get; set; }
        public virtual bool SelfServiceScheduleForFlowEnabled { get; set; }
        public virtual bool SelfServiceScheduleForRefreshEnabled { get; set; }
        public virtual bool? SelfServiceSchedulesEnabled { get; set; }
        public virtual bool? SheetImageEnabled { get; set; }
        public virtual bool? SiteInviteNotificationEnabled { get; set; }
        public virtual string? StartPageUri { get; set; }
        public virtual string? Status { get; set; }
        public virtual string? StatusReason { get; set; }
        public virtual long? StorageQuota { get; set; }
        public virtual bool? SubscribeOthersEnabled { get; set; }
        public virtual bool? SubscriptionsEnabled { get; set; }
        public virtual bool? SupportAccessEnabled { get; set; }
        public virtual int TagLimit { get; set; }
        public virtual int? TierAuthorCapacity { get; set; }
        public virtual int? TierBasicUserCapacity { get; set; }
        public virtual int? TierInteractorCapacity { get; set; }
        public virtual string? TimeZone { get; set; }
        public virtual bool? UnrestrictedEmbeddingEnabled { get; set; }
        public virtual DateTime? UpdatedAt { get; set; }
        public virtual string UrlNamespace { get; set; } = null!;
        public virtual int? UserQuota { get; set; }
        public virtual int UserVisibility { get; set; }
        public virtual bool? VersionHistoryEnabled { get; set; }
        public virtual bool? VizInTooltipEnabled { get; set; }
        public virtual bool? VizRecsEnabled { get; set; }
        public virtual bool? VizRecsUsernameEnabled { get; set; }
        public virtual bool? WebEditingEnabled { get; set; }
        public virtual short WebExtractionEnabled { get; set; }
        public virtual bool? WebZoneContentEnabled { get; set; }
        public virtual bool? WorkflowExtensionEnabled { get; set; }
    }

}
