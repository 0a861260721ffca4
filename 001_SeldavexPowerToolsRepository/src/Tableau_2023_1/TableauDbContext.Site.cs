#pragma warning disable CA1822
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Npgsql.PostgresTypes;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal partial class TableauDbContext : DbContext
    {
        private void ConfigureSite(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Site>(entity =>
            {
                entity.ToTable("sites");
                entity.HasComment("Each record represents a site. Each site holds its own workbooks, datasources, users, etc. Strict isolation between the contents of each site is maintained.");

                entity.HasIndex(e => e.Name, "index_sites_on_name").IsUnique();

                entity.HasIndex(e => e.Luid, "sites_luid_unique").IsUnique();

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record.");
                entity.Property(e => e.AdminInsightsPublishFrequency)
                    .HasColumnName("admin_insights_publish_frequency")
                    .HasComment("Publish frequency of admin insights. 0 is daily, 1 is weekly");
                entity.Property(e => e.AfeEnabled)
                    .IsRequired()
                    .HasColumnName("afe_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Alternative Federation Engine (afe) is enabled or not");
                entity.Property(e => e.AllowLiveQuerySync)
                    .HasColumnName("allow_live_query_sync")
                    .HasComment("Setting for allowing live query sync on a site");
                entity.Property(e => e.AllowSubscriptionsAttachPdf)
                    .IsRequired()
                    .HasColumnName("allow_subscriptions_attach_pdf")
                    .HasDefaultValueSql("true")
                    .HasComment("Whether to allow users to attach PDFs to subscription emails.");
                entity.Property(e => e.AskDataMode)
                    .IsRequired()
                    .HasColumnName("ask_data_mode")
                    .HasDefaultValueSql("'disabled_by_default'::text")
                    .HasComment("Setting the ask data mode for each site");
                entity.Property(e => e.AttributeCaptureEnabled)
                    .HasColumnName("attribute_capture_enabled")
                    .HasComment("Setting for enabling/disabling Attribute Capture Enabled on a site.");
                entity.Property(e => e.AuthoringDisabled)
                    .HasColumnName("authoring_disabled")
                    .HasComment("If true, then web authoring is disabled.");
                entity.Property(e => e.AutoSuspendRefreshEnabled)
                    .IsRequired()
                    .HasColumnName("auto_suspend_refresh_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling/disabling Extract Refresh Auto Suspend feature on a site");
                entity.Property(e => e.AutoSuspendRefreshInactivityWindow)
                    .HasColumnName("auto_suspend_refresh_inactivity_window")
                    .HasDefaultValueSql("32")
                    .HasComment("Number of days after which extract refresh will be suspended for inactive workbooks.");
                entity.Property(e => e.BackgrounderGovernanceDefaultLimitEnabled)
                    .IsRequired()
                    .HasColumnName("backgrounder_governance_default_limit_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("For On-Prem Only. True if default govrenance limits are set for backgrounders on this site.");
                entity.Property(e => e.BiometricsMobileEnabled)
                    .HasColumnName("biometrics_mobile_enabled")
                    .HasComment("Setting for enabling/disabling biometrics for mobile clients for a site");
                entity.Property(e => e.CacheWarmupEnabled)
                    .IsRequired()
                    .HasColumnName("cache_warmup_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("True if cache warmup is enabled for this site.");
                entity.Property(e => e.CacheWarmupThreshold)
                    .HasColumnName("cache_warmup_threshold")
                    .HasDefaultValueSql("30")
                    .HasComment("How recently a view must have been viewed to run warmup for it in days, defaulting to 30.");
                entity.Property(e => e.CatalogingEnabled)
                    .HasColumnName("cataloging_enabled")
                    .HasComment("Setting for enabling/disabling data cataloging features on a site");
                entity.Property(e => e.CmekAvailable)
                    .HasColumnName("cmek_available")
                    .HasComment("Setting for making Customer Managed Encryption Keys available for a site. Only applicable for Online.");
                entity.Property(e => e.CollectionsEnabled)
                    .IsRequired()
                    .HasColumnName("collections_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Whether collections are enabled on this site or not");
                entity.Property(e => e.CommentingEnabled)
                    .IsRequired()
                    .HasColumnName("commenting_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling/disabling commenting on a site");
                entity.Property(e => e.CommentingMentionsEnabled)
                    .IsRequired()
                    .HasColumnName("commenting_mentions_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling/disabling commenting mentions on a site");
                entity.Property(e => e.ContentAdminMode)
                    .HasColumnName("content_admin_mode")
                    .HasDefaultValueSql("2")
                    .HasComment("One of 1 (content only) or 2 (content and users).");
                entity.Property(e => e.ContentMigrationToolEnabled)
                    .HasColumnName("content_migration_tool_enabled")
                    .HasComment("Setting for enabling/disabling Content Migration Tool on a site. Only applicable for Online.");
                entity.Property(e => e.ContentVersionLimit)
                    .HasColumnName("content_version_limit")
                    .HasComment("Maximum number of versions to retain for each content type : workbooks ,datasources ");
                entity.Property(e => e.CreatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("created_at")
                    .HasComment("The time at which this record was created.");
                entity.Property(e => e.CustomSubscriptionEmail)
                    .HasColumnName("custom_subscription_email")
                    .HasComment("The email from which to send subscriptions.");
                entity.Property(e => e.CustomSubscriptionFooter)
                    .HasColumnName("custom_subscription_footer")
                    .HasComment("Content to be placed as the footer in each subscription email sent.");
                entity.Property(e => e.DataAlertsEnabled)
                    .IsRequired()
                    .HasColumnName("data_alerts_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling/disabling data driven alerts on a site");
                entity.Property(e => e.DataChangeDiscoveryEnabled)
                    .IsRequired()
                    .HasColumnName("data_change_discovery_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling/disabling Data Change Discovery (Uatu) on a site. Only applicable for Online.");
                entity.Property(e => e.DataOrientationEnabled)
                    .IsRequired()
                    .HasColumnName("data_orientation_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Whether Data Orientation is enabled or not on this site");
                entity.Property(e => e.DataOrientationGuestUsersEnabled)
                    .HasColumnName("data_orientation_guest_users_enabled")
                    .HasComment("Whether Data Orientation is enabled or not for guest users on this site");
                entity.Property(e => e.DataStoryEnabled)
                    .IsRequired()
                    .HasColumnName("data_story_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for making Data Story feature available on a site. Only applicable for Online.");
                entity.Property(e => e.DerivedPermissionsEnabled)
                    .HasColumnName("derived_permissions_enabled")
                    .HasComment("Setting for enabling/disabling derived metadata permissions on a site");
                entity.Property(e => e.DomainAllowlist)
                    .HasMaxLength(10000)
                    .HasColumnName("domain_allowlist")
                    .HasComment("Space separated list of domains which this site is allowed to embed vizzes into.");
                entity.Property(e => e.DqwSubscriptionsEnabled)
                    .IsRequired()
                    .HasColumnName("dqw_subscriptions_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Whether dqw subscriptions are enabled on this site or not");
                entity.Property(e => e.EasEnabled)
                    .HasColumnName("eas_enabled")
                    .HasComment("Setting for enabling/disabling External Authorization Server on a site.");
                entity.Property(e => e.EinsteinInFlowEnabled)
                    .IsRequired()
                    .HasColumnName("einstein_in_flow_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Whether einstein is enabled for flow on this site or not");
                entity.Property(e => e.ExplainDataEnabled)
                    .IsRequired()
                    .HasColumnName("explain_data_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Whether explain data is enabled on this site or not");
                entity.Property(e => e.ExtractEncryptionMode)
                    .HasColumnName("extract_encryption_mode")
                    .HasComment("Extract encryption mode: whether it is disabled (null or 0), enabled (1), or enforced (2).");
                entity.Property(e => e.FlowAutoSaveEnabled)
                    .IsRequired()
                    .HasColumnName("flow_auto_save_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting to enable or disable auto save feature for flows");
                entity.Property(e => e.FlowOutputSubscriptionsDataAsEmailAttachmentEnabled)
                    .HasColumnName("flow_output_subscriptions_data_as_email_attachment_enabled")
                    .HasComment("Whether data as email attachment is enabled for flow output subscriptions on this site or not");
                entity.Property(e => e.FlowOutputSubscriptionsDataInEmailBodyEnabled)
                    .IsRequired()
                    .HasColumnName("flow_output_subscriptions_data_in_email_body_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Whether data in email body is enabled for flow output subscriptions on this site or not");
                entity.Property(e => e.FlowOutputSubscriptionsEnabled)
                    .IsRequired()
                    .HasColumnName("flow_output_subscriptions_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Whether flow output subscriptions are enabled on this site or not");
                entity.Property(e => e.FlowParametersAnyTypeEnabled)
                    .HasColumnName("flow_parameters_any_type_enabled")
                    .HasComment("Whether Flow parameters of type ANY are enabled on this site or not");
                entity.Property(e => e.FlowParametersEnabled)
                    .IsRequired()
                    .HasColumnName("flow_parameters_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Whether Flow parameters are enabled on this site or not");
                entity.Property(e => e.FlowsEnabled)
                    .HasColumnName("flows_enabled")
                    .HasComment("Setting for enabling/disabling Seldavex Prep flows on a site");
                entity.Property(e => e.GuestAccessEnabled)
                    .IsRequired()
                    .HasColumnName("guest_access_enabled")
                    .HasDefaultValueSql("get_default_guest_setting()")
                    .HasComment("Setting for enabling/disabling guest account per site");
                entity.Property(e => e.IbaEnabled)
                    .HasColumnName("iba_enabled")
                    .HasComment("Setting for enabling/disabling Identity Based Activation on a site. Only applicable for Online");
                entity.Property(e => e.LinkedTasksEnabled)
                    .IsRequired()
                    .HasColumnName("linked_tasks_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("True if scheduling linked tasks is enabled for this site.");
                entity.Property(e => e.LinkedTasksRunNowEnabled)
                    .IsRequired()
                    .HasColumnName("linked_tasks_run_now_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("True if linked tasks run now is enabled for this site.");
                entity.Property(e => e.LockVersion)
                    .HasColumnName("lock_version")
                    .HasDefaultValueSql("1")
                    .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("An identifier which is unique to this site.");
                entity.Property(e => e.MaterializedViewsEnabled)
                    .HasColumnName("materialized_views_enabled")
                    .HasComment("a flag to indicate whether the feature of materialized views is enabled for this site or not, enabled if true.");
                entity.Property(e => e.MaterializedViewsMode)
                    .HasColumnName("materialized_views_mode")
                    .HasDefaultValueSql("1")
                    .HasComment("Code representing the materialized views mode for the site.");
                entity.Property(e => e.MetricsEnabled)
                    .IsRequired()
                    .HasColumnName("metrics_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling the metrics feature");
                entity.Property(e => e.MetricsLevel)
                    .HasColumnName("metrics_level")
                    .HasComment("SUPPRESS_DOC_OUTPUT");
                entity.Property(e => e.MetricsSnapshottingEnabled)
                    .IsRequired()
                    .HasColumnName("metrics_snapshotting_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Enable or disable snapshotting for metrics on this site");
                entity.Property(e => e.MetricsSnapshottingTimeZone)
                    .HasColumnName("metrics_snapshotting_time_zone")
                    .HasComment("IANA time zone name to be used with metric snapshotting updates on this site. If not set or is empty then the server time zone is used.");
                entity.Property(e => e.MfaEnforcementStatus)
                    .IsRequired()
                    .HasMaxLength(30)
                    .HasColumnName("mfa_enforcement_status")
                    .HasDefaultValueSql("'LEGACY'::character varying")
                    .HasComment("Whether MFA is enforced for SeldavexID users on a site. Only applicable for Online.");
                entity.Property(e => e.MixedContentEnabled)
                    .IsRequired()
                    .HasColumnName("mixed_content_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling/disabling mixed content on a site");
                entity.Property(e => e.Name)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("name")
                    .HasComment("The name of the site.");
                entity.Property(e => e.NamedSharingEnabled)
                    .IsRequired()
                    .HasColumnName("named_sharing_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Whether Named Sharing is enabled on the site");
                entity.Property(e => e.NotificationEnabled)
                    .IsRequired()
                    .HasColumnName("notification_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling/disabling system notification such as email notification on a site");
                entity.Property(e => e.NotifySiteAdminsOnThrottle)
                    .HasColumnName("notify_site_admins_on_throttle")
                    .HasComment("Setting for allowing site admins to opt in on receiving an email when background jobs are throttled.");
                entity.Property(e => e.ObfuscationEnabled)
                    .IsRequired()
                    .HasColumnName("obfuscation_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting to enable or disable the obfuscation feature for Data Catalog");
                entity.Property(e => e.PersonalSpaceEnabled)
                    .IsRequired()
                    .HasColumnName("personal_space_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Whether to enable personal space for the site or not");
                entity.Property(e => e.PersonalSpaceStorageQuota)
                    .HasColumnName("personal_space_storage_quota")
                    .HasDefaultValueSql("2048000000")
                    .HasComment("the per user storage quota for personal spaces on a site in bytes. If null is unlimited");
                entity.Property(e => e.ProtocolCacheLifetime)
                    .HasColumnName("protocol_cache_lifetime")
                    .HasComment("Lifetime for native connections, in minutes");
                entity.Property(e => e.ProtocolGroupSizeLimit)
                    .HasColumnName("protocol_group_size_limit")
                    .HasComment("Limit on connection parallelism");
                entity.Property(e => e.PublicCollectionsEnabled)
                    .IsRequired()
                    .HasColumnName("public_collections_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling public collections");
                entity.Property(e => e.PublishToSalesforceEnabled)
                    .HasColumnName("publish_to_salesforce_enabled")
                    .HasComment("Whether publishing to Salesforce is enabled on this site or not");
                entity.Property(e => e.QueryLimit)
                    .HasColumnName("query_limit")
                    .HasComment("SUPPRESS_DOC_OUTPUT");
                entity.Property(e => e.RefreshTokenSetting)
                    .HasColumnName("refresh_token_setting")
                    .HasDefaultValueSql("2")
                    .HasComment("If true, oauth is enabled on server, allowing connected clients.");
                entity.Property(e => e.RequestAccess)
                    .HasColumnName("request_access")
                    .HasComment("One of 3 options for request access: on, off, custom_note");
                entity.Property(e => e.RunNowEnabled)
                    .IsRequired()
                    .HasColumnName("run_now_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for allowing run now background jobs.");
                entity.Property(e => e.SandboxDatasourcesEnabled)
                    .HasColumnName("sandbox_datasources_enabled")
                    .HasComment("Whether to enable datasources on sandboxes for the site or not");
                entity.Property(e => e.SandboxEnabled)
                    .IsRequired()
                    .HasColumnName("sandbox_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Whether to enable sandbox for the site or not");
                entity.Property(e => e.SandboxFlowsEnabled)
                    .HasColumnName("sandbox_flows_enabled")
                    .HasComment("Whether to enable flows on sandboxes for the site or not");
                entity.Property(e => e.SandboxStorageQuota)
                    .HasColumnName("sandbox_storage_quota")
                    .HasDefaultValueSql("'3000000000'::bigint")
                    .HasComment("the per user storage quota for sandboxes on a site in bytes. If null is unlimited");
                entity.Property(e => e.SelfServiceScheduleForFlowEnabled)
                    .HasColumnName("self_service_schedule_for_flow_enabled")
                    .HasComment("Setting for allowing self service schedule for flow.");
                entity.Property(e => e.SelfServiceScheduleForRefreshEnabled)
                    .HasColumnName("self_service_schedule_for_refresh_enabled")
                    .HasComment("Setting for allowing self service schedule for refresh.");
                entity.Property(e => e.SelfServiceSchedulesEnabled)
                    .HasColumnName("self_service_schedules_enabled")
                    .HasDefaultValueSql("false")
                    .HasComment("Setting for enabling/disabling self service schedules on a site");
                entity.Property(e => e.SheetImageEnabled)
                    .IsRequired()
                    .HasColumnName("sheet_image_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("True if sheet image API is enabled for this site, otherwise false.");
                entity.Property(e => e.SiteInviteNotificationEnabled)
                    .IsRequired()
                    .HasColumnName("site_invite_notification_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling/disabling site invite notification on a site");
                entity.Property(e => e.StartPageUri)
                    .HasMaxLength(5000)
                    .HasColumnName("start_page_uri")
                    .HasComment("if not set the value from global_settings.start_page_uri is used");
                entity.Property(e => e.Status)
                    .HasMaxLength(255)
                    .HasColumnName("status")
                    .HasDefaultValueSql("'active'::character varying")
                    .HasComment("One of \"active\" \"suspended\" or \"locked\".");
                entity.Property(e => e.StatusReason)
                    .HasMaxLength(255)
                    .HasColumnName("status_reason")
                    .HasComment("Holds an explanation for why a site is in a \"suspended\" status.");
                entity.Property(e => e.StorageQuota)
                    .HasColumnName("storage_quota")
                    .HasComment("Maximum storage for the site in megabytes.");
                entity.Property(e => e.SubscribeOthersEnabled)
                    .HasColumnName("subscribe_others_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling/disabling the subscribe others functionality on a site");
                entity.Property(e => e.SubscriptionsEnabled)
                    .IsRequired()
                    .HasColumnName("subscriptions_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("True if subscriptions are allowed for this site, otherwise false.");
                entity.Property(e => e.SupportAccessEnabled)
                    .HasColumnName("support_access_enabled")
                    .HasDefaultValueSql("false")
                    .HasComment("Setting for enabling/disabling access to a Seldavex Online site by a Seldavex support user");
                entity.Property(e => e.TagLimit)
                    .HasColumnName("tag_limit")
                    .HasDefaultValueSql("50")
                    .HasComment("Setting the max tag limit");
                entity.Property(e => e.TierAuthorCapacity)
                    .HasColumnName("tier_author_capacity")
                    .HasComment("Max site-wide tier author license capacity limit.");
                entity.Property(e => e.TierBasicUserCapacity)
                    .HasColumnName("tier_basic_user_capacity")
                    .HasComment("Max site-wide tier basic user license capacity limit.");
                entity.Property(e => e.TierInteractorCapacity)
                    .HasColumnName("tier_interactor_capacity")
                    .HasComment("Max site-wide tier interactor license capacity limit.");
                entity.Property(e => e.TimeZone)
                    .HasColumnName("time_zone")
                    .HasComment("IANA time zone name to be used with Hyper connections on this site. If not set or is empty then the server time zone is used.");
                entity.Property(e => e.UnrestrictedEmbeddingEnabled)
                    .IsRequired()
                    .HasColumnName("unrestricted_embedding_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Settings for enabling/disabling unrestricted embedding");
                entity.Property(e => e.UpdatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("updated_at")
                    .HasComment("The last time any changes were made to this record.");
                entity.Property(e => e.UrlNamespace)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("url_namespace")
                    .HasComment("String used in the construction of URLs that target this site.");
                entity.Property(e => e.UserQuota)
                    .HasColumnName("user_quota")
                    .HasComment("SUPPRESS_DOC_OUTPUT");
                entity.Property(e => e.UserVisibility)
                    .HasColumnName("user_visibility")
                    .HasComment("Whether to user visibility is set to 0 - FULL or 1 - LIMITED");
                entity.Property(e => e.VersionHistoryEnabled)
                    .HasColumnName("version_history_enabled")
                    .HasDefaultValueSql("false")
                    .HasComment("Setting for enabling/disabling version history on a site");
                entity.Property(e => e.VizInTooltipEnabled)
                    .IsRequired()
                    .HasColumnName("viz_in_tooltip_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling/disabling Viz in Tooltip on a site");
                entity.Property(e => e.VizRecsEnabled)
                    .IsRequired()
                    .HasColumnName("viz_recs_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling/disabling Viz Recommendations on a site");
                entity.Property(e => e.VizRecsUsernameEnabled)
                    .IsRequired()
                    .HasColumnName("viz_recs_username_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling/disabling the display of usernames along with viz recommendations");
                entity.Property(e => e.WebEditingEnabled)
                    .IsRequired()
                    .HasColumnName("web_editing_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("One of two options for web editing enabled: on, off");
                entity.Property(e => e.WebExtractionEnabled)
                    .HasColumnName("web_extraction_enabled")
                    .HasDefaultValueSql("1")
                    .HasComment("Enable or disable extract creation/live 1: enable, 0: disable the default is 1");
                entity.Property(e => e.WebZoneContentEnabled)
                    .IsRequired()
                    .HasColumnName("web_zone_content_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling the Web Page Objects");
                entity.Property(e => e.WorkflowExtensionEnabled)
                    .IsRequired()
                    .HasColumnName("workflow_extension_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Whether external actions workflow is enabled on this site or not");
            });
        }
    }
}
