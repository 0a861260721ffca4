/*
 * Maps the Site entity onto the PostgreSQL sites table for EF Core, as one part of the partial
 * TableauDbContext class. ConfigureSite takes the context's ModelBuilder and, inside a single
 * Entity<Site> callback, sets the table name and comment and two unique indexes. For the
 * properties it sets column names and comments and, where given, nullability, length caps and
 * database defaults. Nothing here runs per query: these settings shape the SQL EF emits, any
 * schema created from the model, and which columns EF leaves out of an INSERT. A default given as
 * SQL is applied by PostgreSQL only when EF omits that column, which EF does when the property
 * still holds its CLR default value.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Repository.Tableau_2023_3
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Receives the ModelBuilder while the model is being built and only records configuration
        /// on it. Any name, length or default changed here changes the schema EF expects, so a
        /// mismatch with the live sites table shows up as SQL errors at query or save time rather
        /// than here.
        /// </summary>
        private void ConfigureSite(ModelBuilder modelBuilder)
        {
            // All Site configuration sits in this one callback, and every call below chains off
            // the entity builder, so the order of the Property blocks does not change the
            // resulting model.
            modelBuilder.Entity<Site>(entity =>
            {
                // Binds Site to the sites table; every query and insert for Site is emitted
                // against this name.
                entity.ToTable("sites");
                // The table comment is metadata only: it is written into the database as a table
                // comment when EF creates the schema, and it has no effect on queries or on how
                // isolation between sites is enforced.
                entity.HasComment(@"Each record represents a site. Each site holds its own workbooks, datasources, users, etc. Strict isolation between the contents of each site is maintained.");

                // Unique index over name. Saving a second Site whose name already exists fails in
                // PostgreSQL, and EF surfaces that as a DbUpdateException from SaveChanges;
                // equality follows the column's collation.
                entity.HasIndex(e => e.Name, "index_sites_on_name")
                    .IsUnique();

                // Unique index over luid. Because luid normally comes from its database default,
                // uniqueness in practice rests on that function; an explicit Luid set in code that
                // duplicates an existing row is rejected at save.
                entity.HasIndex(e => e.Luid, "sites_luid_unique")
                    .IsUnique();

                // No HasKey call appears in this block, so Id becomes the primary key through EF's
                // convention of treating a property named Id as the key; this call only names the
                // column and adds its comment.
                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment(@"Primary key for the record.");

                // A numeric code, not text: 0 is daily and 1 weekly. With no IsRequired and no
                // default, the column's nullability follows the CLR type of the property, and a
                // new row stores exactly what the property holds.
                entity.Property(e => e.AdminInsightsPublishFrequency)
                    .HasColumnName("admin_insights_publish_frequency")
                    .HasComment(@"Publish frequency of admin insights. 0 is daily, 1 is weekly");

                // The first of many required flags that default to true. IsRequired makes the
                // column NOT NULL; HasDefaultValueSql makes EF treat the value as generated on
                // add, so on INSERT EF leaves the column out whenever the property still holds its
                // CLR default, and PostgreSQL stores true. The same rule applies to every later
                // block that pairs IsRequired with a true default.
                entity.Property(e => e.AfeEnabled)
                    .IsRequired()
                    .HasColumnName("afe_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Alternative Federation Engine (afe) is enabled or not");

                // Flags like this one carry neither IsRequired nor a default, so nullability
                // follows the property's type and nothing is filled in by the database on insert.
                entity.Property(e => e.AllowLiveQuerySync)
                    .HasColumnName("allow_live_query_sync")
                    .HasComment(@"Setting for allowing live query sync on a site");

                entity.Property(e => e.AllowPatCreation)
                    .HasColumnName("allow_pat_creation")
                    .HasComment(@"Setting for enabling/disabling PAT creation control on a site");

                // Capped at 255 characters, which Npgsql maps to character varying(255); a longer
                // value is rejected by PostgreSQL when saved. The default casts NULL to the
                // column's type, so an omitted value is stored as null.
                entity.Property(e => e.AllowPatGroup)
                    .HasMaxLength(255)
                    .HasColumnName("allow_pat_group")
                    .HasDefaultValueSql(@"NULL::character varying")
                    .HasComment(@"Specifies a groupLuid whose members are allowed to create PATs.");

                entity.Property(e => e.AllowSubscriptionsAttachPdf)
                    .IsRequired()
                    .HasColumnName("allow_subscriptions_attach_pdf")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Whether to allow users to attach PDFs to subscription emails.");

                // Required text with a text default: when EF omits the column on insert, the row
                // gets disabled_by_default. No check constraint is configured here, so any string
                // is accepted as a mode.
                entity.Property(e => e.AskDataMode)
                    .IsRequired()
                    .HasColumnName("ask_data_mode")
                    .HasDefaultValueSql(@"'disabled_by_default'::text")
                    .HasComment(@"Setting the ask data mode for each site");

                entity.Property(e => e.AttributeCaptureEnabled)
                    .HasColumnName("attribute_capture_enabled")
                    .HasComment(@"Setting for enabling/disabling Attribute Capture Enabled on a site.");

                entity.Property(e => e.AuthoringDisabled)
                    .HasColumnName("authoring_disabled")
                    .HasComment(@"If true, then web authoring is disabled.");

                entity.Property(e => e.AutoExtractRefreshMonitoringEnabled)
                    .IsRequired()
                    .HasColumnName("auto_extract_refresh_monitoring_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Whether Extract Refresh Monitoring is enabled for all extracts by default on this site or not");

                entity.Property(e => e.AutoFlowRunMonitoringEnabled)
                    .IsRequired()
                    .HasColumnName("auto_flow_run_monitoring_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Whether Flow Run Monitoring is enabled for all flows by default on this site or not");

                // Auto suspension defaults on; together with the inactivity window below, a new
                // site that never touches these settings gets suspension enabled with a 32-day
                // window.
                entity.Property(e => e.AutoSuspendRefreshEnabled)
                    .IsRequired()
                    .HasColumnName("auto_suspend_refresh_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Setting for enabling/disabling Extract Refresh Auto Suspend feature on a site");

                // On insert, a property left at its CLR default (0, or null if nullable) is
                // omitted and PostgreSQL stores 32. Not being required, the column can still be
                // set to null later through an update if the property type allows it.
                entity.Property(e => e.AutoSuspendRefreshInactivityWindow)
                    .HasColumnName("auto_suspend_refresh_inactivity_window")
                    .HasDefaultValueSql(@"32")
                    .HasComment(@"Number of days after which extract refresh will be suspended for inactive workbooks.");

                entity.Property(e => e.BackgrounderGovernanceDefaultLimitEnabled)
                    .IsRequired()
                    .HasColumnName("backgrounder_governance_default_limit_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"For On-Prem Only. True if default govrenance limits are set for backgrounders on this site.");

                entity.Property(e => e.BiometricsMobileEnabled)
                    .HasColumnName("biometrics_mobile_enabled")
                    .HasComment(@"Setting for enabling/disabling biometrics for mobile clients for a site");

                entity.Property(e => e.CacheWarmupEnabled)
                    .IsRequired()
                    .HasColumnName("cache_warmup_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"True if cache warmup is enabled for this site.");

                // Counted in days, with a default of 30 applied only when EF omits the column;
                // with that default, a view last opened 31 days ago falls outside the threshold,
                // while one opened 30 days ago is within it.
                entity.Property(e => e.CacheWarmupThreshold)
                    .HasColumnName("cache_warmup_threshold")
                    .HasDefaultValueSql(@"30")
                    .HasComment(@"How recently a view must have been viewed to run warmup for it in days, defaulting to 30.");

                entity.Property(e => e.CatalogingEnabled)
                    .HasColumnName("cataloging_enabled")
                    .HasComment(@"Setting for enabling/disabling data cataloging features on a site");

                entity.Property(e => e.CmekAvailable)
                    .HasColumnName("cmek_available")
                    .HasComment(@"Setting for making Customer Managed Encryption Keys available for a site. Only applicable for Online.");

                entity.Property(e => e.CollectionsEnabled)
                    .IsRequired()
                    .HasColumnName("collections_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Whether collections are enabled on this site or not");

                entity.Property(e => e.CommentingEnabled)
                    .IsRequired()
                    .HasColumnName("commenting_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Setting for enabling/disabling commenting on a site");

                entity.Property(e => e.CommentingMentionsEnabled)
                    .IsRequired()
                    .HasColumnName("commenting_mentions_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Setting for enabling/disabling commenting mentions on a site");

                // Numeric code defaulting to 2, content and users; 1 narrows it to content only.
                // No constraint limits it to those two numbers.
                entity.Property(e => e.ContentAdminMode)
                    .HasColumnName("content_admin_mode")
                    .HasDefaultValueSql(@"2")
                    .HasComment(@"One of 1 (content only) or 2 (content and users).");

                entity.Property(e => e.ContentMigrationToolEnabled)
                    .HasColumnName("content_migration_tool_enabled")
                    .HasComment(@"Setting for enabling/disabling Content Migration Tool on a site. Only applicable for Online.");

                // No default, so a new site keeps whatever limit the property holds; the limit
                // covers workbooks and datasources alike, as one number per site.
                entity.Property(e => e.ContentVersionLimit)
                    .HasColumnName("content_version_limit")
                    .HasComment(@"Maximum number of versions to retain for each content type : workbooks ,datasources ");

                // Stored as timestamp without time zone, so the column keeps no offset: the zone
                // the writer used is not recorded, and readers must assume the same one. UpdatedAt
                // uses the same column type.
                entity.Property(e => e.CreatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("created_at")
                    .HasComment(@"The time at which this record was created.");

                // No HasMaxLength, so Npgsql maps this and the footer column to unbounded text.
                entity.Property(e => e.CustomSubscriptionEmail)
                    .HasColumnName("custom_subscription_email")
                    .HasComment(@"The email from which to send subscriptions.");

                entity.Property(e => e.CustomSubscriptionFooter)
                    .HasColumnName("custom_subscription_footer")
                    .HasComment(@"Content to be placed as the footer in each subscription email sent.");

                entity.Property(e => e.DataAlertsEnabled)
                    .IsRequired()
                    .HasColumnName("data_alerts_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Setting for enabling/disabling data driven alerts on a site");

                entity.Property(e => e.DataChangeDiscoveryEnabled)
                    .IsRequired()
                    .HasColumnName("data_change_discovery_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Setting for enabling/disabling Data Change Discovery (Uatu) on a site. Only applicable for Online.");

                entity.Property(e => e.DataOrientationEnabled)
                    .IsRequired()
                    .HasColumnName("data_orientation_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Whether Data Orientation is enabled or not on this site");

                entity.Property(e => e.DataOrientationGuestUsersEnabled)
                    .HasColumnName("data_orientation_guest_users_enabled")
                    .HasComment(@"Whether Data Orientation is enabled or not for guest users on this site");

                entity.Property(e => e.DataStoryEnabled)
                    .IsRequired()
                    .HasColumnName("data_story_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Setting for making Data Story feature available on a site. Only applicable for Online.");

                entity.Property(e => e.DerivedPermissionsEnabled)
                    .HasColumnName("derived_permissions_enabled")
                    .HasComment(@"Setting for enabling/disabling derived metadata permissions on a site");

                // Holds the whole space-separated domain list in one string capped at 10000
                // characters, mapped to character varying(10000); an allowlist longer than that
                // fails on save. Splitting into domains is not part of this mapping.
                entity.Property(e => e.DomainAllowlist)
                    .HasMaxLength(10000)
                    .HasColumnName("domain_allowlist")
                    .HasComment(@"Space separated list of domains which this site is allowed to embed vizzes into.");

                entity.Property(e => e.DqwSubscriptionsEnabled)
                    .IsRequired()
                    .HasColumnName("dqw_subscriptions_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Whether dqw subscriptions are enabled on this site or not");

                entity.Property(e => e.EasEnabled)
                    .HasColumnName("eas_enabled")
                    .HasComment(@"Setting for enabling/disabling External Authorization Server on a site.");

                entity.Property(e => e.EinsteinInFlowEnabled)
                    .IsRequired()
                    .HasColumnName("einstein_in_flow_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Whether einstein is enabled for flow on this site or not");

                // Required strings whose default is the empty text value, so a row inserted
                // without them still satisfies NOT NULL; the friendly name and SMTP URL below use
                // the same pattern.
                entity.Property(e => e.EmailCustomizationDomain)
                    .IsRequired()
                    .HasColumnName("email_customization_domain")
                    .HasDefaultValueSql(@"''::text")
                    .HasComment(@"domain which will be used in sender email and in link modification for email customization data alerts and subscriptions");

                entity.Property(e => e.EmailCustomizationFriendlyName)
                    .IsRequired()
                    .HasColumnName("email_customization_friendly_name")
                    .HasDefaultValueSql(@"''::text")
                    .HasComment(@"friendly name used by email customization service");

                // Default 587 applies when the port is omitted on insert. It is a plain integer
                // with no range check here, so any number the property holds is stored.
                entity.Property(e => e.EmailCustomizationSmtpsPort)
                    .HasColumnName("email_customization_smtps_port")
                    .HasDefaultValueSql(@"587")
                    .HasComment(@"default port used to connect to SMTP server for email customization data alerts and subscriptions");

                entity.Property(e => e.EmailCustomizationSmtpsUrl)
                    .IsRequired()
                    .HasColumnName("email_customization_smtps_url")
                    .HasDefaultValueSql(@"''::text")
                    .HasComment(@"link to access SMTP server for email customization data alerts and subscriptions");

                entity.Property(e => e.ExplainDataEnabled)
                    .IsRequired()
                    .HasColumnName("explain_data_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Whether explain data is enabled on this site or not");

                // Three-state code in which null and 0 both mean disabled, so readers must treat
                // the two alike. With no default, a new site that sets nothing is disabled.
                entity.Property(e => e.ExtractEncryptionMode)
                    .HasColumnName("extract_encryption_mode")
                    .HasComment(@"Extract encryption mode: whether it is disabled (null or 0), enabled (1), or enforced (2).");

                entity.Property(e => e.FlowAutoSaveEnabled)
                    .IsRequired()
                    .HasColumnName("flow_auto_save_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Setting to enable or disable auto save feature for flows");

                // The two delivery options for flow output subscriptions differ: data in the email
                // body is required and defaults to true, while the attachment option has no
                // default and follows the property's type.
                entity.Property(e => e.FlowOutputSubscriptionsDataAsEmailAttachmentEnabled)
                    .HasColumnName("flow_output_subscriptions_data_as_email_attachment_enabled")
                    .HasComment(@"Whether data as email attachment is enabled for flow output subscriptions on this site or not");

                entity.Property(e => e.FlowOutputSubscriptionsDataInEmailBodyEnabled)
                    .IsRequired()
                    .HasColumnName("flow_output_subscriptions_data_in_email_body_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Whether data in email body is enabled for flow output subscriptions on this site or not");

                entity.Property(e => e.FlowOutputSubscriptionsEnabled)
                    .IsRequired()
                    .HasColumnName("flow_output_subscriptions_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Whether flow output subscriptions are enabled on this site or not");

                // Of the parameter type flags, only the SYSTEM-domain flag is required with a true
                // default; the ANY flag has neither, so it starts as whatever the property holds.
                entity.Property(e => e.FlowParametersAnyTypeEnabled)
                    .HasColumnName("flow_parameters_any_type_enabled")
                    .HasComment(@"Whether Flow parameters of type ANY are enabled on this site or not");

                entity.Property(e => e.FlowParametersEnabled)
                    .IsRequired()
                    .HasColumnName("flow_parameters_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Whether Flow parameters are enabled on this site or not");

                entity.Property(e => e.FlowParametersSystemTypeEnabled)
                    .IsRequired()
                    .HasColumnName("flow_parameters_system_type_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Whether flow parameters of SYSTEM domain are enabled on this site or not");

                entity.Property(e => e.FlowsEnabled)
                    .HasColumnName("flows_enabled")
                    .HasComment(@"Setting for enabling/disabling Tableau Prep flows on a site");

                // The default is the database function get_default_guest_setting, evaluated by
                // PostgreSQL at insert time, so a new site's starting value depends on that
                // function's result rather than on a constant in this mapping.
                entity.Property(e => e.GuestAccessEnabled)
                    .IsRequired()
                    .HasColumnName("guest_access_enabled")
                    .HasDefaultValueSql(@"get_default_guest_setting()")
                    .HasComment(@"Setting for enabling/disabling guest account per site");

                entity.Property(e => e.IbaEnabled)
                    .HasColumnName("iba_enabled")
                    .HasComment(@"Setting for enabling/disabling Identity Based Activation on a site. Only applicable for Online");

                entity.Property(e => e.IsEmailCustomizationEnabled)
                    .HasColumnName("is_email_customization_enabled")
                    .HasComment(@"whether customized email service is enabled for the site or not");

                // Defaults to false. Since an unset property is omitted on insert and the database
                // supplies false, a new site that never sets this flag ends up with false either
                // way.
                entity.Property(e => e.IsExternalWriteDisabled)
                    .HasColumnName("is_external_write_disabled")
                    .HasDefaultValueSql(@"false")
                    .HasComment(@"Specifies whether writing to external sources is disabled on the site.");

                entity.Property(e => e.LinkedTasksEnabled)
                    .IsRequired()
                    .HasColumnName("linked_tasks_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"True if scheduling linked tasks is enabled for this site.");

                entity.Property(e => e.LinkedTasksRunNowEnabled)
                    .IsRequired()
                    .HasColumnName("linked_tasks_run_now_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"True if linked tasks run now is enabled for this site.");

                // Starts at 1 on insert through the database default.
                entity.Property(e => e.LockVersion)
                    .HasColumnName("lock_version")
                    .HasDefaultValueSql(@"1")
                    .HasComment(@"Used to implement ""optimistic locking."" Don't set this or mess with it, it's all handled automatically.");

                // Filled by the database function generate_uuid_safer when EF leaves the column
                // out on insert. EF reads store-generated values back after the insert, so the
                // entity holds the new luid once SaveChanges returns.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql(@"generate_uuid_safer()")
                    .HasComment(@"An identifier which is unique to this site.");

                entity.Property(e => e.MaterializedViewsEnabled)
                    .HasColumnName("materialized_views_enabled")
                    .HasComment(@"a flag to indicate whether the feature of materialized views is enabled for this site or not, enabled if true.");

                // Mode code defaulting to 1. MaterializedViewsEnabled above is a separate flag
                // with no default, and nothing in this mapping ties the two values together.
                entity.Property(e => e.MaterializedViewsMode)
                    .HasColumnName("materialized_views_mode")
                    .HasDefaultValueSql(@"1")
                    .HasComment(@"Code representing the materialized views mode for the site.");

                entity.Property(e => e.MetricsEnabled)
                    .IsRequired()
                    .HasColumnName("metrics_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Setting for enabling the metrics feature");

                // MetricsLevel, QueryLimit and UserQuota all carry this same literal text as their
                // column comment instead of a description, so the database comment says nothing
                // about their meaning.
                entity.Property(e => e.MetricsLevel)
                    .HasColumnName("metrics_level")
                    .HasComment(@"SUPPRESS_DOC_OUTPUT");

                entity.Property(e => e.MetricsSnapshottingEnabled)
                    .IsRequired()
                    .HasColumnName("metrics_snapshotting_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Enable or disable snapshotting for metrics on this site");

                // Null and the empty string both fall back to the server time zone, so code
                // reading this value must handle the two alike; TimeZone further down follows the
                // same rule.
                entity.Property(e => e.MetricsSnapshottingTimeZone)
                    .HasColumnName("metrics_snapshotting_time_zone")
                    .HasComment(@"IANA time zone name to be used with metric snapshotting updates on this site. If not set or is empty then the server time zone is used.");

                entity.Property(e => e.MfaEnforcementExemption)
                    .HasColumnName("mfa_enforcement_exemption")
                    .HasComment(@"Whether the site was granted an exemption from MFA enforcement. Only applicable for Online.");

                entity.Property(e => e.MfaEnforcementLegacy)
                    .IsRequired()
                    .HasColumnName("mfa_enforcement_legacy")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Whether the site was created before MFA enforcement was enabled. Only applicable for Online.");

                // Required, capped at 30 characters, default LEGACY. Its comment names the two
                // columns above as replacements, yet all three are mapped side by side, and
                // writing one of them does not change the others.
                entity.Property(e => e.MfaEnforcementStatus)
                    .IsRequired()
                    .HasMaxLength(30)
                    .HasColumnName("mfa_enforcement_status")
                    .HasDefaultValueSql(@"'LEGACY'::character varying")
                    .HasComment(@"Whether MFA is enforced for TableauID users on a site. Only applicable for Online. Deprecated. Replaced by mfa_enforcement_legacy and mfa_enforcement_exemption columns.");

                entity.Property(e => e.MixedContentEnabled)
                    .IsRequired()
                    .HasColumnName("mixed_content_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Setting for enabling/disabling mixed content on a site");

                // Required and capped at 255 characters; with the unique index above, no two sites
                // can share a name, and a null Name is rejected by the NOT NULL column at save.
                entity.Property(e => e.Name)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("name")
                    .HasComment(@"The name of the site.");

                entity.Property(e => e.NamedSharingEnabled)
                    .IsRequired()
                    .HasColumnName("named_sharing_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Whether Named Sharing is enabled on the site");

                entity.Property(e => e.NotificationEnabled)
                    .IsRequired()
                    .HasColumnName("notification_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Setting for enabling/disabling system notification such as email notification on a site");

                entity.Property(e => e.NotifySiteAdminsOnThrottle)
                    .HasColumnName("notify_site_admins_on_throttle")
                    .HasComment(@"Setting for allowing site admins to opt in on receiving an email when background jobs are throttled.");

                entity.Property(e => e.ObfuscationEnabled)
                    .IsRequired()
                    .HasColumnName("obfuscation_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Setting to enable or disable the obfuscation feature for Data Catalog");

                // Measured in days, default 180. The refresh token expiry further down reaches the
                // same span in seconds: 180 × 86400 = 15552000.
                entity.Property(e => e.PatAbsoluteExpiry)
                    .HasColumnName("pat_absolute_expiry")
                    .HasDefaultValueSql(@"180")
                    .HasComment(@"Setting for absolute expiry in days for personal access tokens on a site.");

                entity.Property(e => e.PersonalSpaceEnabled)
                    .IsRequired()
                    .HasColumnName("personal_space_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Whether to enable personal space for the site or not");

                // Default 2048000000 bytes, about 2.05 GB in decimal units; that literal fits in a
                // 32-bit integer, whose maximum is 2147483647. Null means unlimited, but EF omits
                // an unset property on insert, so a new site gets the default instead of null.
                entity.Property(e => e.PersonalSpaceStorageQuota)
                    .HasColumnName("personal_space_storage_quota")
                    .HasDefaultValueSql(@"2048000000")
                    .HasComment(@"the per user storage quota for personal spaces on a site in bytes. If null is unlimited");

                // Minutes here, while the group size limit below is a count of parallel
                // connections rather than a duration.
                entity.Property(e => e.ProtocolCacheLifetime)
                    .HasColumnName("protocol_cache_lifetime")
                    .HasComment(@"Lifetime for native connections, in minutes");

                entity.Property(e => e.ProtocolGroupSizeLimit)
                    .HasColumnName("protocol_group_size_limit")
                    .HasComment(@"Limit on connection parallelism");

                entity.Property(e => e.PublicCollectionsEnabled)
                    .IsRequired()
                    .HasColumnName("public_collections_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Setting for enabling public collections");

                entity.Property(e => e.PublishToSalesforceEnabled)
                    .HasColumnName("publish_to_salesforce_enabled")
                    .HasComment(@"Whether publishing to Salesforce is enabled on this site or not");

                entity.Property(e => e.QueryLimit)
                    .HasColumnName("query_limit")
                    .HasComment(@"SUPPRESS_DOC_OUTPUT");

                // Counted in seconds, not days: the default 15552000 divided by 86400 seconds per
                // day gives 180 days, the same span as the PAT expiry default.
                entity.Property(e => e.RefreshTokenAbsoluteExpiry)
                    .HasColumnName("refresh_token_absolute_expiry")
                    .HasDefaultValueSql(@"15552000")
                    .HasComment(@"Absolute expiry for non PAT refresh tokens in seconds");

                entity.Property(e => e.RefreshTokenSetting)
                    .HasColumnName("refresh_token_setting")
                    .HasDefaultValueSql(@"2")
                    .HasComment(@"If true, oauth is enabled on server, allowing connected clients.");

                entity.Property(e => e.RequestAccess)
                    .HasColumnName("request_access")
                    .HasComment(@"One of 3 options for request access: on, off, custom_note");

                entity.Property(e => e.RunNowEnabled)
                    .IsRequired()
                    .HasColumnName("run_now_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Setting for allowing run now background jobs.");

                // Of the sandbox flags, only SandboxEnabled is required with a true default; the
                // datasource and flow flags have neither, so their nullability and starting value
                // follow their properties.
                entity.Property(e => e.SandboxDatasourcesEnabled)
                    .HasColumnName("sandbox_datasources_enabled")
                    .HasComment(@"Whether to enable datasources on sandboxes for the site or not");

                entity.Property(e => e.SandboxEnabled)
                    .IsRequired()
                    .HasColumnName("sandbox_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Whether to enable sandbox for the site or not");

                entity.Property(e => e.SandboxFlowsEnabled)
                    .HasColumnName("sandbox_flows_enabled")
                    .HasComment(@"Whether to enable flows on sandboxes for the site or not");

                // The default is written as a bigint because 3000000000 bytes exceeds the 32-bit
                // maximum of 2147483647, so the column has to be a 64-bit type to store it. Null
                // means unlimited, with the same insert rule as the personal space quota.
                entity.Property(e => e.SandboxStorageQuota)
                    .HasColumnName("sandbox_storage_quota")
                    .HasDefaultValueSql(@"'3000000000'::bigint")
                    .HasComment(@"the per user storage quota for sandboxes on a site in bytes. If null is unlimited");

                entity.Property(e => e.SelfServiceScheduleForFlowEnabled)
                    .HasColumnName("self_service_schedule_for_flow_enabled")
                    .HasComment(@"Setting for allowing self service schedule for flow.");

                entity.Property(e => e.SelfServiceScheduleForRefreshEnabled)
                    .HasColumnName("self_service_schedule_for_refresh_enabled")
                    .HasComment(@"Setting for allowing self service schedule for refresh.");

                // Defaults to false, so an unset property on insert leaves self service schedules
                // off; the two per-type self service flags above have no default.
                entity.Property(e => e.SelfServiceSchedulesEnabled)
                    .HasColumnName("self_service_schedules_enabled")
                    .HasDefaultValueSql(@"false")
                    .HasComment(@"Setting for enabling/disabling self service schedules on a site");

                entity.Property(e => e.SheetImageEnabled)
                    .IsRequired()
                    .HasColumnName("sheet_image_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"True if sheet image API is enabled for this site, otherwise false.");

                entity.Property(e => e.SiteInviteNotificationEnabled)
                    .IsRequired()
                    .HasColumnName("site_invite_notification_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Setting for enabling/disabling site invite notification on a site");

                // Capped at 5000 characters. The fallback to global_settings.start_page_uri is not
                // a database default, so an unset value is stored as null and the fallback must be
                // done when the value is read.
                entity.Property(e => e.StartPageUri)
                    .HasMaxLength(5000)
                    .HasColumnName("start_page_uri")
                    .HasComment(@"if not set the value from global_settings.start_page_uri is used");

                // Defaults to active and is capped at 255 characters. The three states named in
                // the comment are not enforced by any constraint here, and StatusReason below only
                // carries meaning when the status is suspended.
                entity.Property(e => e.Status)
                    .HasMaxLength(255)
                    .HasColumnName("status")
                    .HasDefaultValueSql(@"'active'::character varying")
                    .HasComment(@"One of ""active"" ""suspended"" or ""locked"".");

                entity.Property(e => e.StatusReason)
                    .HasMaxLength(255)
                    .HasColumnName("status_reason")
                    .HasComment(@"Holds an explanation for why a site is in a ""suspended"" status.");

                // Counted in megabytes, unlike the byte-based per-user quotas above, so comparing
                // this with those needs a unit conversion first.
                entity.Property(e => e.StorageQuota)
                    .HasColumnName("storage_quota")
                    .HasComment(@"Maximum storage for the site in megabytes.");

                // Not required, yet it has a true default: on insert, a property left at its CLR
                // default is omitted and PostgreSQL stores true, so a new site gets this on unless
                // a non-default value is sent.
                entity.Property(e => e.SubscribeOthersEnabled)
                    .HasColumnName("subscribe_others_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Setting for enabling/disabling the subscribe others functionality on a site");

                entity.Property(e => e.SubscriptionsAndDdaEmailLinksEnabled)
                    .IsRequired()
                    .HasColumnName("subscriptions_and_dda_email_links_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Whether subscription and dda email links are enabled on this site or not");

                entity.Property(e => e.SubscriptionsEnabled)
                    .IsRequired()
                    .HasColumnName("subscriptions_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"True if subscriptions are allowed for this site, otherwise false.");

                // Defaults to false, so support access stays off for a new site unless a value is
                // set explicitly.
                entity.Property(e => e.SupportAccessEnabled)
                    .HasColumnName("support_access_enabled")
                    .HasDefaultValueSql(@"false")
                    .HasComment(@"Setting for enabling/disabling access to a Tableau Online site by a Tableau support user");

                // Default of 50 applies when the column is omitted on insert; only the number is
                // stored here.
                entity.Property(e => e.TagLimit)
                    .HasColumnName("tag_limit")
                    .HasDefaultValueSql(@"50")
                    .HasComment(@"Setting the max tag limit");

                // The three tier capacities have no defaults and are independent columns, so each
                // caps one license tier and nullability follows each property's type.
                entity.Property(e => e.TierAuthorCapacity)
                    .HasColumnName("tier_author_capacity")
                    .HasComment(@"Max site-wide tier author license capacity limit.");

                entity.Property(e => e.TierBasicUserCapacity)
                    .HasColumnName("tier_basic_user_capacity")
                    .HasComment(@"Max site-wide tier basic user license capacity limit.");

                entity.Property(e => e.TierInteractorCapacity)
                    .HasColumnName("tier_interactor_capacity")
                    .HasComment(@"Max site-wide tier interactor license capacity limit.");

                entity.Property(e => e.TimeZone)
                    .HasColumnName("time_zone")
                    .HasComment(@"IANA time zone name to be used with Hyper connections on this site. If not set or is empty then the server time zone is used.");

                entity.Property(e => e.UnrestrictedEmbeddingEnabled)
                    .IsRequired()
                    .HasColumnName("unrestricted_embedding_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Settings for enabling/disabling unrestricted embedding");

                // Neither timestamp column has a default or generated value in this mapping, so
                // CreatedAt and UpdatedAt are stored exactly as the entity holds them at save
                // time.
                entity.Property(e => e.UpdatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("updated_at")
                    .HasComment(@"The last time any changes were made to this record.");

                // Required and capped at 255 characters; unlike Name, it has no unique index in
                // this mapping.
                entity.Property(e => e.UrlNamespace)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("url_namespace")
                    .HasComment(@"String used in the construction of URLs that target this site.");

                entity.Property(e => e.UserQuota)
                    .HasColumnName("user_quota")
                    .HasComment(@"SUPPRESS_DOC_OUTPUT");

                // 0 is FULL and 1 is LIMITED. No default is set, so a new site's visibility is
                // what the property holds.
                entity.Property(e => e.UserVisibility)
                    .HasColumnName("user_visibility")
                    .HasComment(@"Whether to user visibility is set to 0 - FULL or 1 - LIMITED");

                entity.Property(e => e.VersionHistoryEnabled)
                    .HasColumnName("version_history_enabled")
                    .HasDefaultValueSql(@"false")
                    .HasComment(@"Setting for enabling/disabling version history on a site");

                entity.Property(e => e.VizInTooltipEnabled)
                    .IsRequired()
                    .HasColumnName("viz_in_tooltip_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Setting for enabling/disabling Viz in Tooltip on a site");

                entity.Property(e => e.VizRecsEnabled)
                    .IsRequired()
                    .HasColumnName("viz_recs_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Setting for enabling/disabling Viz Recommendations on a site");

                entity.Property(e => e.VizRecsUsernameEnabled)
                    .IsRequired()
                    .HasColumnName("viz_recs_username_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Setting for enabling/disabling the display of usernames along with viz recommendations");

                // Mapped as a required boolean with a true default, so the on and off options in
                // the comment are stored as true and false.
                entity.Property(e => e.WebEditingEnabled)
                    .IsRequired()
                    .HasColumnName("web_editing_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"One of two options for web editing enabled: on, off");

                // An integer flag rather than a boolean, with 1 meaning enabled and 0 disabled. A
                // property left at its CLR default on insert is omitted, and the row gets 1.
                entity.Property(e => e.WebExtractionEnabled)
                    .HasColumnName("web_extraction_enabled")
                    .HasDefaultValueSql(@"1")
                    .HasComment(@"Enable or disable extract creation/live 1: enable, 0: disable the default is 1");

                entity.Property(e => e.WebZoneContentEnabled)
                    .IsRequired()
                    .HasColumnName("web_zone_content_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Setting for enabling the Web Page Objects");

                // The last required flag with a true default: to turn it off for a new site at
                // insert time, the property must hold a value that differs from its CLR default,
                // otherwise EF omits it and PostgreSQL stores true.
                entity.Property(e => e.WorkflowExtensionEnabled)
                    .IsRequired()
                    .HasColumnName("workflow_extension_enabled")
                    .HasDefaultValueSql(@"true")
                    .HasComment(@"Whether external actions workflow is enabled on this site or not");
            });
        }
    }
}
