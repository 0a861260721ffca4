/*
 * Configures how the Site entity maps to the "sites" table in the Entity Framework Core model. It
 * sets the table name, two unique indexes, column names, required flags, string length caps,
 * column types, database-side default expressions, and a descriptive comment for the table and for
 * each column. The one method only records metadata on the ModelBuilder it is given and reads or
 * writes no rows. Its settings matter in two places: schema generation, where defaults, lengths
 * and comments become DDL, and inserts, where a property still at its CLR default is left out and
 * filled by the database. All settings sit in one Entity<Site> callback, so their order carries no
 * meaning.
 */
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
  internal partial class TableauDbContext : DbContext
  {
    /// <summary>
    /// Records the whole Site mapping on the given builder and returns nothing. Being private, it
    /// can only be called from inside TableauDbContext. EF Core builds and caches a context type's
    /// model once rather than per query, so this runs while that model is built. A changed default,
    /// length or comment reaches an existing database only through a new migration or schema
    /// script.
    /// </summary>
    private void ConfigureSite(ModelBuilder modelBuilder)
    {
      // Every setting below goes through this single builder for Site. Further Entity<Site> calls
      // add to these settings, and a later setting for the same property replaces an earlier one.
      modelBuilder.Entity<Site>(entity =>
      {
        // Without ToTable, EF would name the table by convention from the DbSet or the class.
        // Pinning it to "sites" keeps queries on this table however the context's sets are named.
        entity.ToTable("sites");

        // Table and column comments are stored as model annotations. They change no query or save,
        // and reach the database only when migrations or a generated schema script write them.
        entity.HasComment("Each record represents a site. Each site holds its own workbooks, datasources, users, etc. Strict isolation between the contents of each site is maintained.");

        // The second argument fixes the index name, so generated DDL uses exactly this name
        // instead of a conventional one. EF does not check uniqueness before saving. A Site whose
        // Name matches an existing row, or another Site in the same save, fails at SaveChanges
        // with a unique-violation error from the database.
        entity.HasIndex(e => e.Name, "index_sites_on_name")
                  .IsUnique();

        // Luid gets the same unique treatment as Name. A new Site left with Luid at its CLR
        // default takes the database-generated value described below. Setting the same Luid
        // explicitly on two Sites makes the second insert fail here.
        entity.HasIndex(e => e.Luid, "sites_luid_unique")
                  .IsUnique();

        // With no HasKey call, Id becomes the primary key through EF's convention for a property
        // named Id. If it is an integer, the same convention marks it as generated on add, so a
        // new Site leaves it at 0 and holds the database-assigned value after SaveChanges.
        entity.Property(e => e.Id)
          .HasColumnName("id")
          .HasComment("Primary key for the record.");

        // The frequency is kept as a bare numeric code. Nothing in this mapping rejects codes
        // other than the two listed, and with no default the entity's value is written as held.
        entity.Property(e => e.AdminInsightsPublishFrequency)
          .HasColumnName("admin_insights_publish_frequency")
          .HasComment("Publish frequency of admin insights. 0 is daily, 1 is weekly");

        // IsRequired makes the column NOT NULL, and HasDefaultValueSql marks the property as
        // generated on add. If a new Site still holds the property's CLR default, EF leaves the
        // column out of the INSERT, the database stores true, and EF reads that value back. For a
        // plain bool, an explicit false on a new Site therefore looks unset and ends up true.
        // Every required flag with a true default below follows this pattern.
        entity.Property(e => e.AfeEnabled)
          .IsRequired()
          .HasColumnName("afe_enabled")
          .HasDefaultValueSql("true")
          .HasComment("Alternative Federation Engine (afe) is enabled or not");

        // This flag has neither IsRequired nor a default, so its nullability follows the CLR type.
        // A bool? gives readers a third state, null, while a bool is written exactly as held,
        // false included.
        entity.Property(e => e.AllowLiveQuerySync)
          .HasColumnName("allow_live_query_sync")
          .HasComment("Setting for allowing live query sync on a site");

        entity.Property(e => e.AllowPatCreation)
          .HasColumnName("allow_pat_creation")
          .HasComment("Setting for enabling/disabling PAT creation control on a site");

        // The explicit NULL default adds no value of its own, yet it still marks the property as
        // generated on add. A new Site with a null group is therefore inserted without this
        // column, and the live column default applies. The 255 cap is enforced by the database
        // column, not by EF before saving.
        entity.Property(e => e.AllowPatGroup)
          .HasMaxLength(255)
          .HasColumnName("allow_pat_group")
          .HasDefaultValueSql("NULL::character varying")
          .HasComment("Specifies a groupLuid whose members are allowed to create PATs.");

        entity.Property(e => e.AllowSubscriptionsAttachPdf)
          .IsRequired()
          .HasColumnName("allow_subscriptions_attach_pdf")
          .HasDefaultValueSql("true")
          .HasComment("Whether to allow users to attach PDFs to subscription emails.");

        // Unlike the boolean flags, this default is a text literal cast with PostgreSQL's ::
        // syntax. Every HasDefaultValueSql argument is copied verbatim into generated DDL, so each
        // must stay valid SQL for the target database.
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

        // The column is optional, but a new Site left at the CLR default is inserted without this
        // column and gets 32 from the database. If the property is a plain int, an explicit 0
        // counts as unset in the same way and also becomes 32.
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

        // This threshold follows the same insert rule: a new Site left at the CLR default gets 30,
        // while any other value is written as given.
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

        // A numeric code with database default 2. Per the column comment, a new Site left unset
        // starts in content-and-users mode. The mapping stores only the raw number.
        entity.Property(e => e.ContentAdminMode)
          .HasColumnName("content_admin_mode")
          .HasDefaultValueSql("2")
          .HasComment("One of 1 (content only) or 2 (content and users).");

        entity.Property(e => e.ContentMigrationToolEnabled)
          .HasColumnName("content_migration_tool_enabled")
          .HasComment("Setting for enabling/disabling Content Migration Tool on a site. Only applicable for Online.");

        // No default is configured, so the entity's own value is written on insert.
        entity.Property(e => e.ContentVersionLimit)
          .HasColumnName("content_version_limit")
          .HasComment("Maximum number of versions to retain for each content type : workbooks ,datasources ");

        // The column stores no time zone, so a DateTime is saved as its bare clock reading and
        // read back without zone information. Writers and readers must agree on which zone these
        // values mean. No default or value generation is configured, so nothing in this mapping
        // fills CreatedAt.
        entity.Property(e => e.CreatedAt)
          .HasColumnType("timestamp without time zone")
          .HasColumnName("created_at")
          .HasComment("The time at which this record was created.");

        // Neither the subscription email nor the footer below has HasMaxLength, so both map to an
        // unbounded string type and no length limit applies.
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

        // Unlike DataOrientationEnabled above, this guest-user setting has no default. A new Site
        // gets Data Orientation on by database default, while this value is written exactly as the
        // entity holds it.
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

        // The 10000-character cap applies to the whole space-separated list, not to each domain.
        // An over-long list is rejected by the database at save time, so code that appends domains
        // has to keep the joined total within the cap.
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

        // Both null and 0 mean disabled, so code testing for encryption must treat them alike. For
        // example, if the property is an int?, "mode != 0" is true for null and would read a null
        // row as encrypted.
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

        // Of the three flow-output subscription settings, the attachment flag above is optional
        // with no default, while this one and the next are required and default to true. A new
        // Site therefore starts with in-body data and flow-output subscriptions enabled, and the
        // attachment setting as the entity holds it.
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

        // Among the flow-parameter settings only the ANY-type flag lacks a default. The general
        // and SYSTEM-domain flags below start true on insert.
        entity.Property(e => e.FlowParametersAnyTypeEnabled)
          .HasColumnName("flow_parameters_any_type_enabled")
          .HasComment("Whether Flow parameters of type ANY are enabled on this site or not");

        entity.Property(e => e.FlowParametersEnabled)
          .IsRequired()
          .HasColumnName("flow_parameters_enabled")
          .HasDefaultValueSql("true")
          .HasComment("Whether Flow parameters are enabled on this site or not");

        entity.Property(e => e.FlowParametersSystemTypeEnabled)
          .IsRequired()
          .HasColumnName("flow_parameters_system_type_enabled")
          .HasDefaultValueSql("true")
          .HasComment("Whether flow parameters of SYSTEM domain are enabled on this site or not");

        entity.Property(e => e.FlowsEnabled)
          .HasColumnName("flows_enabled")
          .HasComment("Setting for enabling/disabling Tableau Prep flows on a site");

        // Instead of a constant, this default calls the database function
        // get_default_guest_setting() at insert time. The stored value depends on what that
        // function returns then, and the function must exist in the schema for an insert that
        // omits this column to succeed.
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

        // A new Site inserted with this property at its CLR default starts at 1 through the
        // database default.
        entity.Property(e => e.LockVersion)
          .HasColumnName("lock_version")
          .HasDefaultValueSql("1")
          .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");

        // The default is produced by the database function generate_uuid_safer(), evaluated for
        // each row inserted without a Luid. Because of sites_luid_unique, any Luid the application
        // supplies must differ from every existing site's.
        entity.Property(e => e.Luid)
          .HasColumnName("luid")
          .HasDefaultValueSql("generate_uuid_safer()")
          .HasComment("An identifier which is unique to this site.");

        entity.Property(e => e.MaterializedViewsEnabled)
          .HasColumnName("materialized_views_enabled")
          .HasComment("a flag to indicate whether the feature of materialized views is enabled for this site or not, enabled if true.");

        // The default 1 is written only when the insert omits the column. What each code means is
        // decided outside this mapping.
        entity.Property(e => e.MaterializedViewsMode)
          .HasColumnName("materialized_views_mode")
          .HasDefaultValueSql("1")
          .HasComment("Code representing the materialized views mode for the site.");

        entity.Property(e => e.MetricsEnabled)
          .IsRequired()
          .HasColumnName("metrics_enabled")
          .HasDefaultValueSql("true")
          .HasComment("Setting for enabling the metrics feature");

        // Only the column name and a placeholder comment are configured here, so the column's type
        // and nullability come from the property itself. The same holds for QueryLimit and
        // UserQuota further down.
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

        entity.Property(e => e.MfaEnforcementExemption)
          .HasColumnName("mfa_enforcement_exemption")
          .HasComment("Whether the site was granted an exemption from MFA enforcement. Only applicable for Online.");

        entity.Property(e => e.MfaEnforcementLegacy)
          .IsRequired()
          .HasColumnName("mfa_enforcement_legacy")
          .HasDefaultValueSql("true")
          .HasComment("Whether the site was created before MFA enforcement was enabled. Only applicable for Online.");

        // This deprecated status keeps its own 30-character cap and 'LEGACY' default. The mapping
        // does not tie it to mfa_enforcement_legacy or mfa_enforcement_exemption, so a new Site
        // gets each column's default independently.
        entity.Property(e => e.MfaEnforcementStatus)
          .IsRequired()
          .HasMaxLength(30)
          .HasColumnName("mfa_enforcement_status")
          .HasDefaultValueSql("'LEGACY'::character varying")
          .HasComment("Whether MFA is enforced for TableauID users on a site. Only applicable for Online. Deprecated. Replaced by mfa_enforcement_legacy and mfa_enforcement_exemption columns.");

        entity.Property(e => e.MixedContentEnabled)
          .IsRequired()
          .HasColumnName("mixed_content_enabled")
          .HasDefaultValueSql("true")
          .HasComment("Setting for enabling/disabling mixed content on a site");

        // Name is required and capped at 255 characters. Combined with index_sites_on_name, every
        // site needs a distinct, non-null name. A missing, over-long or duplicate name fails in
        // the database at SaveChanges, not in EF.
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

        entity.Property(e => e.PatAbsoluteExpiry)
          .HasColumnName("pat_absolute_expiry")
          .HasDefaultValueSql("180")
          .HasComment("Setting for absolute expiry in days for personal access tokens on a site.");

        entity.Property(e => e.PersonalSpaceEnabled)
          .IsRequired()
          .HasColumnName("personal_space_enabled")
          .HasDefaultValueSql("true")
          .HasComment("Whether to enable personal space for the site or not");

        // The quota is counted in bytes. 2048000000 fits in a 32-bit int, whose maximum is
        // 2,147,483,647. A column comment says null means unlimited, but a new Site holding null
        // is inserted without this column and receives the default. An unlimited quota can
        // therefore only be stored by an update after the row exists.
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

        // PatAbsoluteExpiry above counts days, while this setting counts seconds. Both defaults
        // come to the same span: 15552000 seconds divided by 86400 seconds per day is 180 days.
        entity.Property(e => e.RefreshTokenAbsoluteExpiry)
          .HasColumnName("refresh_token_absolute_expiry")
          .HasDefaultValueSql("15552000")
          .HasComment("Absolute expiry for non PAT refresh tokens in seconds");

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

        // The literal is cast to bigint because 3,000,000,000 exceeds the 32-bit maximum of
        // 2,147,483,647, unlike the 2048000000 personal-space default. The same insert rule
        // applies: a new Site holding null gets this default, not an unlimited quota.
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

        // This setting is optional but defaults to false. Inserting a Site with null here stores
        // false rather than null. SubscribeOthersEnabled, SupportAccessEnabled and
        // VersionHistoryEnabled below work the same way with their own defaults.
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

        // The 5000-character cap is enforced by the database column only.
        entity.Property(e => e.StartPageUri)
          .HasMaxLength(5000)
          .HasColumnName("start_page_uri")
          .HasComment("if not set the value from global_settings.start_page_uri is used");

        // Status is a free string capped at 255 characters. Nothing in this mapping limits it to
        // the three listed values, so comparisons must match the exact lowercase spelling. A new
        // Site left with null Status is inserted as 'active'.
        entity.Property(e => e.Status)
          .HasMaxLength(255)
          .HasColumnName("status")
          .HasDefaultValueSql("'active'::character varying")
          .HasComment("One of \"active\" \"suspended\" or \"locked\".");

        // No default is set, and the mapping does not link this column to Status. The reason stays
        // in the row until code overwrites or clears it.
        entity.Property(e => e.StatusReason)
          .HasMaxLength(255)
          .HasColumnName("status_reason")
          .HasComment("Holds an explanation for why a site is in a \"suspended\" status.");

        // This quota counts megabytes, while the personal-space and sandbox quotas count bytes.
        // For example, 2048000000 bytes is 2,048 in this column's units only when a megabyte is
        // 1,000,000 bytes, so convert before comparing.
        entity.Property(e => e.StorageQuota)
          .HasColumnName("storage_quota")
          .HasComment("Maximum storage for the site in megabytes.");

        entity.Property(e => e.SubscribeOthersEnabled)
          .HasColumnName("subscribe_others_enabled")
          .HasDefaultValueSql("true")
          .HasComment("Setting for enabling/disabling the subscribe others functionality on a site");

        entity.Property(e => e.SubscriptionsAndDdaEmailLinksEnabled)
          .IsRequired()
          .HasColumnName("subscriptions_and_dda_email_links_enabled")
          .HasDefaultValueSql("true")
          .HasComment("Whether subscription and dda email links are enabled on this site or not");

        entity.Property(e => e.SubscriptionsEnabled)
          .IsRequired()
          .HasColumnName("subscriptions_enabled")
          .HasDefaultValueSql("true")
          .HasComment("True if subscriptions are allowed for this site, otherwise false.");

        entity.Property(e => e.SupportAccessEnabled)
          .HasColumnName("support_access_enabled")
          .HasDefaultValueSql("false")
          .HasComment("Setting for enabling/disabling access to a Tableau Online site by a Tableau support user");

        // A new Site left at the CLR default gets a limit of 50 from the database.
        entity.Property(e => e.TagLimit)
          .HasColumnName("tag_limit")
          .HasDefaultValueSql("50")
          .HasComment("Setting the max tag limit");

        // None of the three tier capacities has a default, so each is written as the entity holds
        // it, null included when the type allows.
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

        // As with CreatedAt, no value generation is configured. Saving a changed Site leaves this
        // timestamp as the entity holds it unless the caller sets it.
        entity.Property(e => e.UpdatedAt)
          .HasColumnType("timestamp without time zone")
          .HasColumnName("updated_at")
          .HasComment("The last time any changes were made to this record.");

        // UrlNamespace is required and capped at 255 characters. Unlike Name and Luid, it has no
        // unique index in this mapping.
        entity.Property(e => e.UrlNamespace)
          .IsRequired()
          .HasMaxLength(255)
          .HasColumnName("url_namespace")
          .HasComment("String used in the construction of URLs that target this site.");

        entity.Property(e => e.UserQuota)
          .HasColumnName("user_quota")
          .HasComment("SUPPRESS_DOC_OUTPUT");

        // The two modes are stored as the numeric codes 0 and 1, not as text. No default applies.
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

        // The default is written as the number 1 rather than the SQL true used by the boolean
        // flags. A new Site left at the CLR default therefore gets 1, which the column comment
        // calls enabled.
        entity.Property(e => e.WebExtractionEnabled)
          .HasColumnName("web_extraction_enabled")
          .HasDefaultValueSql("1")
          .HasComment("Enable or disable extract creation/live 1: enable, 0: disable the default is 1");

        entity.Property(e => e.WebZoneContentEnabled)
          .IsRequired()
          .HasColumnName("web_zone_content_enabled")
          .HasDefaultValueSql("true")
          .HasComment("Setting for enabling the Web Page Objects");

        // This is the last of the required flags that default to true. Because Entity<Site>
        // settings accumulate, a new property mapping can go anywhere in this callback without
        // changing how the others map.
        entity.Property(e => e.WorkflowExtensionEnabled)
          .IsRequired()
          .HasColumnName("workflow_extension_enabled")
          .HasDefaultValueSql("true")
          .HasComment("Whether external actions workflow is enabled on this site or not");
      });
    }
  }
}
