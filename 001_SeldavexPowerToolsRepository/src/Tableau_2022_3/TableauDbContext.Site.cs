/*
 * Maps the Site entity onto the sites table for EF Core. ConfigureSite takes the entity builder
 * and records the table name, two unique indexes, and each property's column name, nullability,
 * maximum length, server-side default and column comment. It runs no queries. It only shapes the
 * model that EF Core uses to build SQL and, when the schema is generated from the model, the table
 * definition. The chained calls on each property set independent facets of that property, so their
 * order within a chain does not change the result.
 */
using System;
using Microsoft.EntityFrameworkCore;
namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Configures the builder in place and returns nothing, so every effect is recorded on the
        /// builder. Properties are picked with lambdas, so renaming a Site member fails to compile
        /// here instead of leaving a stale string mapping.
        /// </summary>
        private void ConfigureSite(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<Site> entity)
        {
            // Fixes the table name to the lowercase sites instead of a name EF Core would derive
            // from the entity type or DbSet. The snake_case column names below belong to this
            // table.
            entity.ToTable("sites");
            // Table and column comments are metadata only. They reach the database through
            // migrations or schema creation and have no effect on queries, tracking or
            // SaveChanges.
            entity.HasComment("Each record represents a site. Each site holds its own workbooks, datasources, users, etc. Strict isolation between the contents of each site is maintained.");
            // EF Core does not check uniqueness before saving. A second site with the same Name is
            // rejected by the database when this index exists there, and that rejection surfaces
            // as a DbUpdateException from SaveChanges.
            entity.HasIndex(e => e.Name, "index_sites_on_name")
                .IsUnique();
            // Together with the generated default on the luid column, this index means a duplicate
            // identifier can only come from an explicit value. Any such collision fails at insert
            // time.
            entity.HasIndex(e => e.Luid, "sites_luid_unique")
                .IsUnique();
            // Only the column name and comment are set for Id here; this method contains no key
            // configuration of its own.
            entity.Property(e => e.Id).HasColumnName("id").HasComment("Primary key for the record.");
            // There is no default and no IsRequired, so nullability follows the property's CLR
            // type. Values other than 0 and 1 are not rejected by this mapping.
            entity.Property(e => e.AdminInsightsPublishFrequency).HasColumnName("admin_insights_publish_frequency").HasComment("Publish frequency of admin insights. 0 is daily, 1 is weekly");
            // This is the pattern for every IsRequired flag with a true default.
            // HasDefaultValueSql marks the property as generated on add. When a new Site still
            // holds the property's CLR default, EF Core omits the column from the INSERT, lets the
            // database fill it, and reads the stored value back. If that CLR default is false, an
            // explicitly set false on a new entity is stored as true. Setting it to false then
            // needs an update after the insert.
            entity.Property(e => e.AfeEnabled).IsRequired().HasColumnName("afe_enabled").HasDefaultValueSql("true").HasComment("Alternative Federation Engine (afe) is enabled or not");
            entity.Property(e => e.AllowLiveQuerySync).HasColumnName("allow_live_query_sync").HasComment("Setting for allowing live query sync on a site");
            entity.Property(e => e.AllowSubscriptionsAttachPdf).IsRequired().HasColumnName("allow_subscriptions_attach_pdf").HasDefaultValueSql("true").HasComment("Whether to allow users to attach PDFs to subscription emails.");
            // The default is a text literal cast on the server. A new site whose property is left
            // at its CLR default gets disabled_by_default written by the database, not by the
            // application.
            entity.Property(e => e.AskDataMode).IsRequired().HasColumnName("ask_data_mode").HasDefaultValueSql("'disabled_by_default'::text").HasComment("Setting the ask data mode for each site");
            entity.Property(e => e.AuthoringDisabled).HasColumnName("authoring_disabled").HasComment("If true, then web authoring is disabled.");
            entity.Property(e => e.AutoSuspendRefreshEnabled).IsRequired().HasColumnName("auto_suspend_refresh_enabled").HasDefaultValueSql("true").HasComment("Setting for enabling/disabling Extract Refresh Auto Suspend feature on a site");
            // This is an integer default rather than a boolean. If the property is a nullable int
            // left null on a new entity, the INSERT omits it and the row gets 32, so null cannot
            // be stored through an insert alone.
            entity.Property(e => e.AutoSuspendRefreshInactivityWindow).HasColumnName("auto_suspend_refresh_inactivity_window").HasDefaultValueSql("32").HasComment("Number of days after which extract refresh will be suspended for inactive workbooks.");
            entity.Property(e => e.BackgrounderGovernanceDefaultLimitEnabled).IsRequired().HasColumnName("backgrounder_governance_default_limit_enabled").HasDefaultValueSql("true").HasComment("For On-Prem Only. True if default govrenance limits are set for backgrounders on this site.");
            entity.Property(e => e.BiometricsMobileEnabled).HasColumnName("biometrics_mobile_enabled").HasComment("Setting for enabling/disabling biometrics for mobile clients for a site");
            entity.Property(e => e.CacheWarmupEnabled).IsRequired().HasColumnName("cache_warmup_enabled").HasDefaultValueSql("true").HasComment("True if cache warmup is enabled for this site.");
            // This follows the same generated-on-add rule as the 32-day window above. A value left
            // at its CLR default on insert becomes 30 in the row.
            entity.Property(e => e.CacheWarmupThreshold).HasColumnName("cache_warmup_threshold").HasDefaultValueSql("30").HasComment("How recently a view must have been viewed to run warmup for it in days, defaulting to 30.");
            entity.Property(e => e.CatalogingEnabled).HasColumnName("cataloging_enabled").HasComment("Setting for enabling/disabling data cataloging features on a site");
            entity.Property(e => e.CmekAvailable).HasColumnName("cmek_available").HasComment("Setting for making Customer Managed Encryption Keys available for a site. Only applicable for Online.");
            entity.Property(e => e.CommentingEnabled).IsRequired().HasColumnName("commenting_enabled").HasDefaultValueSql("true").HasComment("Setting for enabling/disabling commenting on a site");
            entity.Property(e => e.CommentingMentionsEnabled).IsRequired().HasColumnName("commenting_mentions_enabled").HasDefaultValueSql("true").HasComment("Setting for enabling/disabling commenting mentions on a site");
            // Only 1 and 2 are described, and the database supplies 2 when the insert omits the
            // column. This mapping adds no check constraint, so other integers are not rejected
            // here.
            entity.Property(e => e.ContentAdminMode).HasColumnName("content_admin_mode").HasDefaultValueSql("2").HasComment("One of 1 (content only) or 2 (content and users).");
            entity.Property(e => e.ContentMigrationToolEnabled).HasColumnName("content_migration_tool_enabled").HasComment("Setting for enabling/disabling Content Migration Tool on a site. Only applicable for Online.");
            entity.Property(e => e.ContentVersionLimit).HasColumnName("content_version_limit").HasComment("Maximum number of versions to retain for each content type : workbooks ,datasources ");
            // This column type stores no offset. DateTime values are written and read back as-is,
            // with no zone conversion, so callers must agree on one clock. This mapping gives
            // created_at no default.
            entity.Property(e => e.CreatedAt).HasColumnName("created_at").HasColumnType("timestamp without time zone").HasComment("The time at which this record was created.");
            entity.Property(e => e.CustomSubscriptionEmail).HasColumnName("custom_subscription_email").HasComment("The email from which to send subscriptions.");
            entity.Property(e => e.CustomSubscriptionFooter).HasColumnName("custom_subscription_footer").HasComment("Content to be placed as the footer in each subscription email sent.");
            entity.Property(e => e.DataAlertsEnabled).IsRequired().HasColumnName("data_alerts_enabled").HasDefaultValueSql("true").HasComment("Setting for enabling/disabling data driven alerts on a site");
            entity.Property(e => e.DataChangeDiscoveryEnabled).IsRequired().HasColumnName("data_change_discovery_enabled").HasDefaultValueSql("true").HasComment("Setting for enabling/disabling Data Change Discovery (Uatu) on a site. Only applicable for Online.");
            entity.Property(e => e.DerivedPermissionsEnabled).HasColumnName("derived_permissions_enabled").HasComment("Setting for enabling/disabling derived metadata permissions on a site");
            // The length limit applies to the whole space-separated string, not to each domain.
            // For example, "a.example.com b.example.com" uses 27 of the 10000 characters. EF Core
            // does not trim or check the length before saving.
            entity.Property(e => e.DomainAllowlist).HasColumnName("domain_allowlist").HasMaxLength(10000).HasComment("Space separated list of domains which this site is allowed to embed vizzes into.");
            entity.Property(e => e.DqwSubscriptionsEnabled).IsRequired().HasColumnName("dqw_subscriptions_enabled").HasDefaultValueSql("true").HasComment("Whether dqw subscriptions are enabled on this site or not");
            entity.Property(e => e.EasEnabled).HasColumnName("eas_enabled").HasComment("Setting for enabling/disabling External Authorization Server on a site.");
            entity.Property(e => e.EinsteinInFlowEnabled).IsRequired().HasColumnName("einstein_in_flow_enabled").HasDefaultValueSql("true").HasComment("Whether einstein is enabled for flow on this site or not");
            entity.Property(e => e.ExplainDataEnabled).IsRequired().HasColumnName("explain_data_enabled").HasDefaultValueSql("true").HasComment("Whether explain data is enabled on this site or not");
            // Readers of this column must treat null and 0 alike as disabled. The column has no
            // default, so a new site stays null, which is disabled, until a mode is written.
            entity.Property(e => e.ExtractEncryptionMode).HasColumnName("extract_encryption_mode").HasComment("Extract encryption mode: whether it is disabled (null or 0), enabled (1), or enforced (2).");
            entity.Property(e => e.FlowAutoSaveEnabled).IsRequired().HasColumnName("flow_auto_save_enabled").HasDefaultValueSql("true").HasComment("Setting to enable or disable auto save feature for flows");
            entity.Property(e => e.FlowOutputSubscriptionsDataAsEmailAttachmentEnabled).HasColumnName("flow_output_subscriptions_data_as_email_attachment_enabled").HasComment("Whether data as email attachment is enabled for flow output subscriptions on this site or not");
            entity.Property(e => e.FlowOutputSubscriptionsDataInEmailBodyEnabled).IsRequired().HasColumnName("flow_output_subscriptions_data_in_email_body_enabled").HasDefaultValueSql("true").HasComment("Whether data in email body is enabled for flow output subscriptions on this site or not");
            entity.Property(e => e.FlowOutputSubscriptionsEnabled).IsRequired().HasColumnName("flow_output_subscriptions_enabled").HasDefaultValueSql("true").HasComment("Whether flow output subscriptions are enabled on this site or not");
            entity.Property(e => e.FlowParametersAnyTypeEnabled).HasColumnName("flow_parameters_any_type_enabled").HasComment("Whether Flow parameters of type ANY are enabled on this site or not");
            entity.Property(e => e.FlowParametersEnabled).IsRequired().HasColumnName("flow_parameters_enabled").HasDefaultValueSql("true").HasComment("Whether Flow parameters are enabled on this site or not");
            entity.Property(e => e.FlowsEnabled).HasColumnName("flows_enabled").HasComment("Setting for enabling/disabling Tableau Prep flows on a site");
            // The default is a database function call rather than a literal. Its value is computed
            // by the server for each insert that omits the column, and it can differ between
            // inserts.
            entity.Property(e => e.GuestAccessEnabled).IsRequired().HasColumnName("guest_access_enabled").HasDefaultValueSql("get_default_guest_setting()").HasComment("Setting for enabling/disabling guest account per site");
            entity.Property(e => e.IbaEnabled).HasColumnName("iba_enabled").HasComment("Setting for enabling/disabling Identity Based Activation on a site. Only applicable for Online");
            entity.Property(e => e.LinkedTasksEnabled).IsRequired().HasColumnName("linked_tasks_enabled").HasDefaultValueSql("true").HasComment("True if scheduling linked tasks is enabled for this site.");
            entity.Property(e => e.LinkedTasksRunNowEnabled).IsRequired().HasColumnName("linked_tasks_run_now_enabled").HasDefaultValueSql("true").HasComment("True if linked tasks run now is enabled for this site.");
            // The row starts at 1 when the insert omits the column. This mapping configures only
            // the name, default and comment for lock_version.
            entity.Property(e => e.LockVersion).HasColumnName("lock_version").HasDefaultValueSql("1").HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");
            // The identifier is produced by a database function on insert when the property is
            // left at its CLR default. EF Core then reads it back into the entity, so the value is
            // available after SaveChanges.
            entity.Property(e => e.Luid).HasColumnName("luid").HasDefaultValueSql("generate_uuid_safer()").HasComment("An identifier which is unique to this site.");
            entity.Property(e => e.MaterializedViewsEnabled).HasColumnName("materialized_views_enabled").HasComment("a flag to indicate whether the feature of materialized views is enabled for this site or not, enabled if true.");
            entity.Property(e => e.MaterializedViewsMode).HasColumnName("materialized_views_mode").HasDefaultValueSql("1").HasComment("Code representing the materialized views mode for the site.");
            entity.Property(e => e.MetricsEnabled).IsRequired().HasColumnName("metrics_enabled").HasDefaultValueSql("true").HasComment("Setting for enabling the metrics feature");
            entity.Property(e => e.MetricsLevel).HasColumnName("metrics_level").HasComment("SUPPRESS_DOC_OUTPUT");
            entity.Property(e => e.MetricsSnapshottingEnabled).IsRequired().HasColumnName("metrics_snapshotting_enabled").HasDefaultValueSql("true").HasComment("Enable or disable snapshotting for metrics on this site");
            entity.Property(e => e.MetricsSnapshottingTimeZone).HasColumnName("metrics_snapshotting_time_zone").HasComment("IANA time zone name to be used with metric snapshotting updates on this site. If not set or is empty then the server time zone is used.");
            // The 30-character limit covers the default LEGACY and any other status string. The
            // default is cast to character varying so that it matches the column's string type.
            entity.Property(e => e.MfaEnforcementStatus).IsRequired().HasColumnName("mfa_enforcement_status").HasMaxLength(30).HasDefaultValueSql("'LEGACY'::character varying").HasComment("Whether MFA is enforced for TableauID users on a site. Only applicable for Online.");
            entity.Property(e => e.MixedContentEnabled).IsRequired().HasColumnName("mixed_content_enabled").HasDefaultValueSql("true").HasComment("Setting for enabling/disabling mixed content on a site");
            // The column is non-nullable, limited to 255 characters, and unique through
            // index_sites_on_name. A null, an over-long or a duplicate name is rejected when the
            // row is written.
            entity.Property(e => e.Name).IsRequired().HasColumnName("name").HasMaxLength(255).HasComment("The name of the site.");
            entity.Property(e => e.NamedSharingEnabled).IsRequired().HasColumnName("named_sharing_enabled").HasDefaultValueSql("true").HasComment("Whether Named Sharing is enabled on the site");
            entity.Property(e => e.NotificationEnabled).IsRequired().HasColumnName("notification_enabled").HasDefaultValueSql("true").HasComment("Setting for enabling/disabling system notification such as email notification on a site");
            entity.Property(e => e.NotifySiteAdminsOnThrottle).HasColumnName("notify_site_admins_on_throttle").HasComment("Setting for allowing site admins to opt in on receiving an email when background jobs are throttled.");
            entity.Property(e => e.ObfuscationEnabled).IsRequired().HasColumnName("obfuscation_enabled").HasDefaultValueSql("true").HasComment("Setting to enable or disable the obfuscation feature for Data Catalog");
            entity.Property(e => e.PersonalSpaceEnabled).IsRequired().HasColumnName("personal_space_enabled").HasDefaultValueSql("true").HasComment("Whether to enable personal space for the site or not");
            // 2048000000 bytes fits in a 32-bit integer (maximum 2147483647), so no cast is
            // needed. Under the generated-on-add rule, a null left on a new entity is replaced by
            // this default, so unlimited storage needs a later update.
            entity.Property(e => e.PersonalSpaceStorageQuota).HasColumnName("personal_space_storage_quota").HasDefaultValueSql("2048000000").HasComment("the per user storage quota for personal spaces on a site in bytes. If null is unlimited");
            entity.Property(e => e.ProtocolCacheLifetime).HasColumnName("protocol_cache_lifetime").HasComment("Lifetime for native connections, in minutes");
            entity.Property(e => e.ProtocolGroupSizeLimit).HasColumnName("protocol_group_size_limit").HasComment("Limit on connection parallelism");
            entity.Property(e => e.PublicCollectionsEnabled).IsRequired().HasColumnName("public_collections_enabled").HasDefaultValueSql("true").HasComment("Setting for enabling public collections");
            entity.Property(e => e.PublishToSalesforceEnabled).HasColumnName("publish_to_salesforce_enabled").HasComment("Whether publishing to Salesforce is enabled on this site or not");
            entity.Property(e => e.QueryLimit).HasColumnName("query_limit").HasComment("SUPPRESS_DOC_OUTPUT");
            entity.Property(e => e.RefreshTokenSetting).HasColumnName("refresh_token_setting").HasDefaultValueSql("2").HasComment("If true, oauth is enabled on server, allowing connected clients.");
            entity.Property(e => e.RequestAccess).HasColumnName("request_access").HasComment("One of 3 options for request access: on, off, custom_note");
            entity.Property(e => e.RunNowEnabled).IsRequired().HasColumnName("run_now_enabled").HasDefaultValueSql("true").HasComment("Setting for allowing run now background jobs.");
            entity.Property(e => e.SandboxDatasourcesEnabled).HasColumnName("sandbox_datasources_enabled").HasComment("Whether to enable datasources on sandboxes for the site or not");
            entity.Property(e => e.SandboxEnabled).IsRequired().HasColumnName("sandbox_enabled").HasDefaultValueSql("true").HasComment("Whether to enable sandbox for the site or not");
            entity.Property(e => e.SandboxFlowsEnabled).HasColumnName("sandbox_flows_enabled").HasComment("Whether to enable flows on sandboxes for the site or not");
            // The literal is cast to bigint because 3000000000 exceeds the 32-bit maximum of
            // 2147483647. Without the cast it would not be typed as a 32-bit integer. As with the
            // personal space quota, null on insert becomes this default.
            entity.Property(e => e.SandboxStorageQuota).HasColumnName("sandbox_storage_quota").HasDefaultValueSql("'3000000000'::bigint").HasComment("the per user storage quota for sandboxes on a site in bytes. If null is unlimited");
            entity.Property(e => e.SelfServiceScheduleForFlowEnabled).HasColumnName("self_service_schedule_for_flow_enabled").HasComment("Setting for allowing self service schedule for flow.");
            entity.Property(e => e.SelfServiceScheduleForRefreshEnabled).HasColumnName("self_service_schedule_for_refresh_enabled").HasComment("Setting for allowing self service schedule for refresh.");
            // With a false default there is no conflict between the CLR default of a bool and the
            // database default. Omitting the column and writing false give the same row.
            entity.Property(e => e.SelfServiceSchedulesEnabled).HasColumnName("self_service_schedules_enabled").HasDefaultValueSql("false").HasComment("Setting for enabling/disabling self service schedules on a site");
            entity.Property(e => e.SheetImageEnabled).IsRequired().HasColumnName("sheet_image_enabled").HasDefaultValueSql("true").HasComment("True if sheet image API is enabled for this site, otherwise false.");
            entity.Property(e => e.SiteInviteNotificationEnabled).IsRequired().HasColumnName("site_invite_notification_enabled").HasDefaultValueSql("true").HasComment("Setting for enabling/disabling site invite notification on a site");
            // The column has no default, and this mapping stores null as-is. The fallback to the
            // global setting is not applied here, so readers must perform it themselves.
            entity.Property(e => e.StartPageUri).HasColumnName("start_page_uri").HasMaxLength(5000).HasComment("if not set the value from global_settings.start_page_uri is used");
            // The default is cast to character varying to match the 255-character column. This
            // mapping adds no check constraint, so strings outside the three listed ones are not
            // rejected here.
            entity.Property(e => e.Status).HasColumnName("status").HasDefaultValueSql("'active'::character varying").HasMaxLength(255).HasComment("One of \"active\" \"suspended\" or \"locked\".");
            // The column is not tied to status by any constraint here. A reason can be stored or
            // left in place whatever the status holds.
            entity.Property(e => e.StatusReason).HasColumnName("status_reason").HasMaxLength(255).HasComment("Holds an explanation for why a site is in a \"suspended\" status.");
            // This value is in megabytes, while the personal space and sandbox quotas are in
            // bytes. For example, 2048 here means 2048 MB, whereas 2048000000 in
            // personal_space_storage_quota means 2048000000 bytes.
            entity.Property(e => e.StorageQuota).HasColumnName("storage_quota").HasComment("Maximum storage for the site in megabytes.");
            entity.Property(e => e.SubscribeOthersEnabled).HasColumnName("subscribe_others_enabled").HasDefaultValueSql("true").HasComment("Setting for enabling/disabling the subscribe others functionality on a site");
            entity.Property(e => e.SubscriptionsEnabled).IsRequired().HasColumnName("subscriptions_enabled").HasDefaultValueSql("true").HasComment("True if subscriptions are allowed for this site, otherwise false.");
            entity.Property(e => e.SupportAccessEnabled).HasColumnName("support_access_enabled").HasDefaultValueSql("false").HasComment("Setting for enabling/disabling access to a Tableau Online site by a Tableau support user");
            // When the insert omits the column, the row gets 50. The mapping itself does not apply
            // the limit to tags.
            entity.Property(e => e.TagLimit).HasColumnName("tag_limit").HasDefaultValueSql("50").HasComment("Setting the max tag limit");
            // The three capacity columns have no defaults. A new site keeps whatever the entity
            // holds, which may be null if the CLR types are nullable.
            entity.Property(e => e.TierAuthorCapacity).HasColumnName("tier_author_capacity").HasComment("Max site-wide tier author license capacity limit.");
            entity.Property(e => e.TierBasicUserCapacity).HasColumnName("tier_basic_user_capacity").HasComment("Max site-wide tier basic user license capacity limit.");
            entity.Property(e => e.TierInteractorCapacity).HasColumnName("tier_interactor_capacity").HasComment("Max site-wide tier interactor license capacity limit.");
            // There is no default, and both null and an empty string mean the server time zone.
            // Readers must check for both.
            entity.Property(e => e.TimeZone).HasColumnName("time_zone").HasComment("IANA time zone name to be used with Hyper connections on this site. If not set or is empty then the server time zone is used.");
            entity.Property(e => e.UnrestrictedEmbeddingEnabled).IsRequired().HasColumnName("unrestricted_embedding_enabled").HasDefaultValueSql("true").HasComment("Settings for enabling/disabling unrestricted embedding");
            // Nothing in this mapping sets updated_at on save. It holds whatever value the entity
            // carries when SaveChanges runs.
            entity.Property(e => e.UpdatedAt).HasColumnName("updated_at").HasColumnType("timestamp without time zone").HasComment("The last time any changes were made to this record.");
            // The column is required and limited to 255 characters, but unlike name it has no
            // unique index in this method. Two sites with the same namespace are not rejected by
            // anything configured here.
            entity.Property(e => e.UrlNamespace).IsRequired().HasColumnName("url_namespace").HasMaxLength(255).HasComment("String used in the construction of URLs that target this site.");
            entity.Property(e => e.UserQuota).HasColumnName("user_quota").HasComment("SUPPRESS_DOC_OUTPUT");
            // Only 0 and 1 are described, and the column has no default. A new site stores
            // whatever the entity holds.
            entity.Property(e => e.UserVisibility).HasColumnName("user_visibility").HasComment("Whether to user visibility is set to 0 - FULL or 1 - LIMITED");
            entity.Property(e => e.VersionHistoryEnabled).HasColumnName("version_history_enabled").HasDefaultValueSql("false").HasComment("Setting for enabling/disabling version history on a site");
            entity.Property(e => e.VizInTooltipEnabled).IsRequired().HasColumnName("viz_in_tooltip_enabled").HasDefaultValueSql("true").HasComment("Setting for enabling/disabling Viz in Tooltip on a site");
            entity.Property(e => e.VizRecsEnabled).IsRequired().HasColumnName("viz_recs_enabled").HasDefaultValueSql("true").HasComment("Setting for enabling/disabling Viz Recommendations on a site");
            entity.Property(e => e.VizRecsUsernameEnabled).IsRequired().HasColumnName("viz_recs_username_enabled").HasDefaultValueSql("true").HasComment("Setting for enabling/disabling the display of usernames along with viz recommendations");
            entity.Property(e => e.WebEditingEnabled).IsRequired().HasColumnName("web_editing_enabled").HasDefaultValueSql("true").HasComment("One of two options for web editing enabled: on, off");
            // The default is the number 1 rather than true, matching the 1/0 convention given for
            // this column. It still follows the generated-on-add rule.
            entity.Property(e => e.WebExtractionEnabled).HasColumnName("web_extraction_enabled").HasDefaultValueSql("1").HasComment("Enable or disable extract creation/live 1: enable, 0: disable the default is 1");
            // This is the last mapping in the method. Like the other required true-default flags,
            // setting false on a new entity is overwritten by the database default when the
            // property's CLR default is false.
            entity.Property(e => e.WebZoneContentEnabled).IsRequired().HasColumnName("web_zone_content_enabled").HasDefaultValueSql("true").HasComment("Setting for enabling the Web Page Objects");
        }
    }
}
