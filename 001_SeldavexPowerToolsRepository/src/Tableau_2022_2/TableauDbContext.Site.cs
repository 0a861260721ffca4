/*
 * Maps the Site entity onto the PostgreSQL "sites" table in an Entity Framework Core model. It
 * sets the table name, two unique indexes, and for each property its snake_case column name and
 * documentation comment, plus any NOT NULL rule, length limit, column type or database default
 * expression. ConfigureSite only adds to the ModelBuilder it is given and keeps no state, so it
 * takes effect only when called while the context builds its model. Defaults are SQL fragments the
 * database evaluates at insert, and comments are model metadata used when EF generates the schema.
 * Nullable annotations are off for the file, so whether a column is required comes only from
 * IsRequired.
 */
#nullable disable
namespace Seldavex.PowerTools.Repository.Tableau_2022_2;

using System;
using Microsoft.EntityFrameworkCore;

internal partial class TableauDbContext : DbContext
{
    /// <summary>
    /// Private, so only code inside TableauDbContext can invoke it. Every setting is applied
    /// through the builder argument, so it must be the builder for the model this context uses.
    /// </summary>
    private void ConfigureSite(ModelBuilder modelBuilder)
    {
        // Everything inside the lambda configures the one Site entity type, and calls on different
        // properties don't depend on each other.
        modelBuilder.Entity<Site>(entity =>
        {
            // No schema argument is given, so the table resolves to the model's default schema.
            // Site rows are read from and written to "sites" whatever the class is called.
            entity.ToTable("sites");

            // HasComment only stores a description in the model, which reaches the table when EF
            // creates or migrates the schema. It filters, isolates and checks nothing at runtime.
            entity.HasComment("Each record represents a site. Each site holds its own workbooks, datasources, users, etc. Strict isolation between the contents of each site is maintained.");

            // A second site with an existing Name makes the database reject the insert or update,
            // which SaveChanges reports as a DbUpdateException. The explicit name is what schema
            // generation uses for this index.
            entity.HasIndex(e => e.Name, "index_sites_on_name").IsUnique();

            // New rows normally get Luid from the database function configured below. A duplicate
            // value supplied by the caller makes the insert fail on this unique index.
            entity.HasIndex(e => e.Luid, "sites_luid_unique").IsUnique();

            // No HasKey call appears in this method. EF's convention makes a property named Id the
            // primary key, and this line only sets its column name and comment.
            entity.Property(e => e.Id)
                .HasComment("Primary key for the record.")
                .HasColumnName("id");
            // No default and no IsRequired, so an inserted row stores whatever the property holds,
            // including null if its type allows it.
            entity.Property(e => e.AdminInsightsPublishFrequency)
                .HasComment("Publish frequency of admin insights. 0 is daily, 1 is weekly")
                .HasColumnName("admin_insights_publish_frequency");
            // Pattern used throughout: IsRequired makes the column NOT NULL and HasDefaultValueSql
            // lets the database fill it. At insert EF leaves out a property that equals its CLR
            // default, so the database default applies. A value is sent only when it differs from
            // that CLR default. For example, if the property were bool?, null would leave the
            // column to the database, while true or false would be written.
            entity.Property(e => e.AfeEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Alternative Federation Engine (afe) is enabled or not")
                .HasColumnName("afe_enabled");
            // Nullable with no default, so an unset site stores null. This mapping gives null no
            // meaning, so readers of the column must decide how to treat it.
            entity.Property(e => e.AllowLiveQuerySync)
                .HasComment("Setting for allowing live query sync on a site")
                .HasColumnName("allow_live_query_sync");
            entity.Property(e => e.AllowSubscriptionsAttachPdf)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Whether to allow users to attach PDFs to subscription emails.")
                .HasColumnName("allow_subscriptions_attach_pdf");
            // The default is a PostgreSQL text literal with an explicit cast, so an unset row gets
            // disabled_by_default. No length limit is set for this column.
            entity.Property(e => e.AskDataMode)
                .IsRequired()
                .HasDefaultValueSql("'disabled_by_default'::text")
                .HasComment("Setting the ask data mode for each site")
                .HasColumnName("ask_data_mode");
            entity.Property(e => e.AuthoringDisabled)
                .HasComment("If true, then web authoring is disabled.")
                .HasColumnName("authoring_disabled");
            entity.Property(e => e.AutoSuspendRefreshEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting for enabling/disabling Extract Refresh Auto Suspend feature on a site")
                .HasColumnName("auto_suspend_refresh_enabled");
            // Nullable, but defaulting to 32 days. A row inserted with the property at its CLR
            // default gets 32. A later update can still write null, because database defaults act
            // only on insert.
            entity.Property(e => e.AutoSuspendRefreshInactivityWindow)
                .HasDefaultValueSql("32")
                .HasComment("Number of days after which extract refresh will be suspended for inactive workbooks.")
                .HasColumnName("auto_suspend_refresh_inactivity_window");
            entity.Property(e => e.BackgrounderGovernanceDefaultLimitEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("For On-Prem Only. True if default govrenance limits are set for backgrounders on this site.")
                .HasColumnName("backgrounder_governance_default_limit_enabled");
            entity.Property(e => e.BiometricsMobileEnabled)
                .HasComment("Setting for enabling/disabling biometrics for mobile clients for a site")
                .HasColumnName("biometrics_mobile_enabled");
            entity.Property(e => e.CacheWarmupEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("True if cache warmup is enabled for this site.")
                .HasColumnName("cache_warmup_enabled");
            // Measured in days, like the inactivity window above, with a database default of 30
            // for unset inserts.
            entity.Property(e => e.CacheWarmupThreshold)
                .HasDefaultValueSql("30")
                .HasComment("How recently a view must have been viewed to run warmup for it in days, defaulting to 30.")
                .HasColumnName("cache_warmup_threshold");
            entity.Property(e => e.CatalogingEnabled)
                .HasComment("Setting for enabling/disabling data cataloging features on a site")
                .HasColumnName("cataloging_enabled");
            entity.Property(e => e.CommentingEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting for enabling/disabling commenting on a site")
                .HasColumnName("commenting_enabled");
            entity.Property(e => e.CommentingMentionsEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting for enabling/disabling commenting mentions on a site")
                .HasColumnName("commenting_mentions_enabled");
            // The default SQL is the bare number 2, so unset rows start in that mode. Nothing in
            // this mapping prevents values other than 1 and 2.
            entity.Property(e => e.ContentAdminMode)
                .HasDefaultValueSql("2")
                .HasComment("One of 1 (content only) or 2 (content and users).")
                .HasColumnName("content_admin_mode");
            entity.Property(e => e.ContentMigrationToolEnabled)
                .HasComment("Setting for enabling/disabling Content Migration Tool on a site. Only applicable for Online.")
                .HasColumnName("content_migration_tool_enabled");
            // No default, so sites inserted without a value hold null. This mapping sets no rule
            // for what a null limit means.
            entity.Property(e => e.ContentVersionLimit)
                .HasComment("Maximum number of versions to retain for each content type : workbooks ,datasources ")
                .HasColumnName("content_version_limit");
            // timestamp without time zone stores no offset, so writers and readers must agree on
            // which zone these times are in. There is no default, so the row gets whatever the
            // property holds when saved.
            entity.Property(e => e.CreatedAt)
                .HasComment("The time at which this record was created.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("created_at");
            entity.Property(e => e.CustomSubscriptionEmail)
                .HasComment("The email from which to send subscriptions.")
                .HasColumnName("custom_subscription_email");
            entity.Property(e => e.CustomSubscriptionFooter)
                .HasComment("Content to be placed as the footer in each subscription email sent.")
                .HasColumnName("custom_subscription_footer");
            entity.Property(e => e.DataAlertsEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting for enabling/disabling data driven alerts on a site")
                .HasColumnName("data_alerts_enabled");
            entity.Property(e => e.DerivedPermissionsEnabled)
                .HasComment("Setting for enabling/disabling derived metadata permissions on a site")
                .HasColumnName("derived_permissions_enabled");
            entity.Property(e => e.DqwSubscriptionsEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Whether dqw subscriptions are enabled on this site or not")
                .HasColumnName("dqw_subscriptions_enabled");
            entity.Property(e => e.EinsteinInFlowEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Whether einstein is enabled for flow on this site or not")
                .HasColumnName("einstein_in_flow_enabled");
            entity.Property(e => e.ExplainDataEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Whether explain data is enabled on this site or not")
                .HasColumnName("explain_data_enabled");
            // No default, so newly inserted sites hold null. The comment counts null as disabled,
            // the same as 0.
            entity.Property(e => e.ExtractEncryptionMode)
                .HasComment("Extract encryption mode: whether it is disabled (null or 0), enabled (1), or enforced (2).")
                .HasColumnName("extract_encryption_mode");
            entity.Property(e => e.FlowAutoSaveEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting to enable or disable auto save feature for flows")
                .HasColumnName("flow_auto_save_enabled");
            entity.Property(e => e.FlowOutputSubscriptionsDataAsEmailAttachmentEnabled)
                .HasComment("Whether data as email attachment is enabled for flow output subscriptions on this site or not")
                .HasColumnName("flow_output_subscriptions_data_as_email_attachment_enabled");
            entity.Property(e => e.FlowOutputSubscriptionsDataInEmailBodyEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Whether data in email body is enabled for flow output subscriptions on this site or not")
                .HasColumnName("flow_output_subscriptions_data_in_email_body_enabled");
            entity.Property(e => e.FlowOutputSubscriptionsEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Whether flow output subscriptions are enabled on this site or not")
                .HasColumnName("flow_output_subscriptions_enabled");
            entity.Property(e => e.FlowParametersAnyTypeEnabled)
                .HasComment("Whether Flow parameters of type ANY are enabled on this site or not")
                .HasColumnName("flow_parameters_any_type_enabled");
            entity.Property(e => e.FlowParametersEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Whether Flow parameters are enabled on this site or not")
                .HasColumnName("flow_parameters_enabled");
            entity.Property(e => e.FlowsEnabled)
                .HasComment("Setting for enabling/disabling Tableau Prep flows on a site")
                .HasColumnName("flows_enabled");
            // The default is a database function call, evaluated at each insert. The starting
            // value for a new site is therefore decided inside the database at that moment, not by
            // this code.
            entity.Property(e => e.GuestAccessEnabled)
                .IsRequired()
                .HasDefaultValueSql("get_default_guest_setting()")
                .HasComment("Setting for enabling/disabling guest account per site")
                .HasColumnName("guest_access_enabled");
            entity.Property(e => e.IbaEnabled)
                .HasComment("Setting for enabling/disabling Identity Based Activation on a site. Only applicable for Online")
                .HasColumnName("iba_enabled");
            entity.Property(e => e.LinkedTasksEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("True if scheduling linked tasks is enabled for this site.")
                .HasColumnName("linked_tasks_enabled");
            entity.Property(e => e.LinkedTasksRunNowEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("True if linked tasks run now is enabled for this site.")
                .HasColumnName("linked_tasks_run_now_enabled");
            // New rows start at 1 from the database default when the property is left at its CLR
            // default.
            entity.Property(e => e.LockVersion)
                .HasDefaultValueSql("1")
                .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.")
                .HasColumnName("lock_version");
            // Values produced by HasDefaultValueSql are generated on add. EF reads them back
            // during SaveChanges, so the entity holds the database's Luid once the save completes.
            entity.Property(e => e.Luid)
                .HasDefaultValueSql("generate_uuid_safer()")
                .HasComment("An identifier which is unique to this site.")
                .HasColumnName("luid");
            entity.Property(e => e.MaterializedViewsEnabled)
                .HasComment("a flag to indicate whether the feature of materialized views is enabled for this site or not, enabled if true.")
                .HasColumnName("materialized_views_enabled");
            // Numeric code defaulting to 1, while the separate boolean above has no default of its
            // own.
            entity.Property(e => e.MaterializedViewsMode)
                .HasDefaultValueSql("1")
                .HasComment("Code representing the materialized views mode for the site.")
                .HasColumnName("materialized_views_mode");
            entity.Property(e => e.MetricsEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting for enabling the metrics feature")
                .HasColumnName("metrics_enabled");
            entity.Property(e => e.MetricsLevel)
                .HasComment("SUPPRESS_DOC_OUTPUT")
                .HasColumnName("metrics_level");
            entity.Property(e => e.MixedContentEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting for enabling/disabling mixed content on a site")
                .HasColumnName("mixed_content_enabled");
            // Required with no default, so Name must be set before SaveChanges or the NOT NULL
            // column rejects the row. The 255 limit shapes the column type and parameter size. EF
            // does not itself reject a longer string before sending it, so the database decides.
            entity.Property(e => e.Name)
                .IsRequired()
                .HasMaxLength(255)
                .HasComment("The name of the site.")
                .HasColumnName("name");
            entity.Property(e => e.NamedSharingEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Whether Named Sharing is enabled on the site")
                .HasColumnName("named_sharing_enabled");
            // Follows the NOT NULL plus true-default pattern, so a site created without setting it
            // starts with notifications on.
            entity.Property(e => e.NotificationEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting for enabling/disabling system notification such as email notification on a site")
                .HasColumnName("notification_enabled");
            entity.Property(e => e.NotifySiteAdminsOnThrottle)
                .HasComment("Setting for allowing site admins to opt in on receiving an email when background jobs are throttled.")
                .HasColumnName("notify_site_admins_on_throttle");
            entity.Property(e => e.ObfuscationEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting to enable or disable the obfuscation feature for Data Catalog")
                .HasColumnName("obfuscation_enabled");
            entity.Property(e => e.PersonalSpaceEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Whether to enable personal space for the site or not")
                .HasColumnName("personal_space_enabled");
            // The default of 2048000000 bytes is 2.048 GB in decimal units, about 1.91 GiB. It is
            // written as a bare integer because it fits under the 32-bit maximum of 2147483647.
            entity.Property(e => e.PersonalSpaceStorageQuota)
                .HasDefaultValueSql("2048000000")
                .HasComment("the per user storage quota for personal spaces on a site in bytes. If null is unlimited")
                .HasColumnName("personal_space_storage_quota");
            // Measured in minutes, unlike the byte and megabyte quotas elsewhere in this entity.
            // No default is set.
            entity.Property(e => e.ProtocolCacheLifetime)
                .HasComment("Lifetime for native connections, in minutes")
                .HasColumnName("protocol_cache_lifetime");
            entity.Property(e => e.ProtocolGroupSizeLimit)
                .HasComment("Limit on connection parallelism")
                .HasColumnName("protocol_group_size_limit");
            entity.Property(e => e.PublicCollectionsEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting for enabling public collections")
                .HasColumnName("public_collections_enabled");
            entity.Property(e => e.QueryLimit)
                .HasComment("SUPPRESS_DOC_OUTPUT")
                .HasColumnName("query_limit");
            entity.Property(e => e.RefreshTokenSetting)
                .HasDefaultValueSql("2")
                .HasComment("If true, oauth is enabled on server, allowing connected clients.")
                .HasColumnName("refresh_token_setting");
            // No default, length limit or IsRequired, so an unset site stores null rather than one
            // of the three named options.
            entity.Property(e => e.RequestAccess)
                .HasComment("One of 3 options for request access: on, off, custom_note")
                .HasColumnName("request_access");
            entity.Property(e => e.RunNowEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting for allowing run now background jobs.")
                .HasColumnName("run_now_enabled");
            entity.Property(e => e.SandboxDatasourcesEnabled)
                .HasComment("Whether to enable datasources on sandboxes for the site or not")
                .HasColumnName("sandbox_datasources_enabled");
            entity.Property(e => e.SandboxEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Whether to enable sandbox for the site or not")
                .HasColumnName("sandbox_enabled");
            entity.Property(e => e.SandboxFlowsEnabled)
                .HasComment("Whether to enable flows on sandboxes for the site or not")
                .HasColumnName("sandbox_flows_enabled");
            // 3000000000 exceeds the 32-bit maximum of 2147483647, and the cast makes the bigint
            // type of the default explicit. The value is 3 GB in decimal units, about 2.79 GiB per
            // user, compared with the 2.048 GB personal space default above.
            entity.Property(e => e.SandboxStorageQuota)
                .HasDefaultValueSql("'3000000000'::bigint")
                .HasComment("the per user storage quota for sandboxes on a site in bytes. If null is unlimited")
                .HasColumnName("sandbox_storage_quota");
            entity.Property(e => e.SelfServiceScheduleForFlowEnabled)
                .HasComment("Setting for allowing self service schedule for flow.")
                .HasColumnName("self_service_schedule_for_flow_enabled");
            entity.Property(e => e.SelfServiceScheduleForRefreshEnabled)
                .HasComment("Setting for allowing self service schedule for refresh.")
                .HasColumnName("self_service_schedule_for_refresh_enabled");
            // Nullable with a false default, so only inserts that leave the property at its CLR
            // default get false. A later update can still write null.
            entity.Property(e => e.SelfServiceSchedulesEnabled)
                .HasDefaultValueSql("false")
                .HasComment("Setting for enabling/disabling self service schedules on a site")
                .HasColumnName("self_service_schedules_enabled");
            entity.Property(e => e.SheetImageEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("True if sheet image API is enabled for this site, otherwise false.")
                .HasColumnName("sheet_image_enabled");
            entity.Property(e => e.SiteInviteNotificationEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting for enabling/disabling site invite notification on a site")
                .HasColumnName("site_invite_notification_enabled");
            entity.Property(e => e.StartPageUri)
                .HasComment("if not set the value from global_settings.start_page_uri is used")
                .HasColumnName("start_page_uri");
            // The default is cast to character varying to match the column. Nothing in this
            // mapping restricts the column to the three listed words; any string up to 255
            // characters fits.
            entity.Property(e => e.Status)
                .HasDefaultValueSql("'active'::character varying")
                .HasMaxLength(255)
                .HasComment("One of \"active\" \"suspended\" or \"locked\".")
                .HasColumnName("status");
            // Nullable with a 255-character limit and no default, so active sites normally carry
            // null here.
            entity.Property(e => e.StatusReason)
                .HasMaxLength(255)
                .HasComment("Holds an explanation for why a site is in a \"suspended\" status.")
                .HasColumnName("status_reason");
            // Measured in megabytes, whereas PersonalSpaceStorageQuota and SandboxStorageQuota are
            // in bytes. A value of 2048 here means 2048 MB, about a thousand times the
            // 2048000000-byte personal space default.
            entity.Property(e => e.StorageQuota)
                .HasComment("Maximum storage for the site in megabytes.")
                .HasColumnName("storage_quota");
            // Has a true default but no IsRequired, unlike most flags here. The column stays
            // nullable, so null can still be written by an update.
            entity.Property(e => e.SubscribeOthersEnabled)
                .HasDefaultValueSql("true")
                .HasComment("Setting for enabling/disabling the subscribe others functionality on a site")
                .HasColumnName("subscribe_others_enabled");
            entity.Property(e => e.SubscriptionsEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("True if subscriptions are allowed for this site, otherwise false.")
                .HasColumnName("subscriptions_enabled");
            entity.Property(e => e.SupportAccessEnabled)
                .HasDefaultValueSql("false")
                .HasComment("Setting for enabling/disabling access to a Tableau Online site by a Tableau support user")
                .HasColumnName("support_access_enabled");
            // The default cap of 50 is only a stored value. Nothing in this mapping counts tags or
            // enforces it.
            entity.Property(e => e.TagLimit)
                .HasDefaultValueSql("50")
                .HasComment("Setting the max tag limit")
                .HasColumnName("tag_limit");
            // The three tier capacity columns share the same shape: nullable, no default, and no
            // check on range or sign here.
            entity.Property(e => e.TierAuthorCapacity)
                .HasComment("Max site-wide tier author license capacity limit.")
                .HasColumnName("tier_author_capacity");
            entity.Property(e => e.TierBasicUserCapacity)
                .HasComment("Max site-wide tier basic user license capacity limit.")
                .HasColumnName("tier_basic_user_capacity");
            entity.Property(e => e.TierInteractorCapacity)
                .HasComment("Max site-wide tier interactor license capacity limit.")
                .HasColumnName("tier_interactor_capacity");
            entity.Property(e => e.TimeZone)
                .HasComment("IANA time zone name to be used with Hyper connections on this site. If not set or is empty then the server time zone is used.")
                .HasColumnName("time_zone");
            // Same zone-less type as created_at, with no default. This mapping does not set it on
            // save, so it changes only when a value is assigned.
            entity.Property(e => e.UpdatedAt)
                .HasComment("The last time any changes were made to this record.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("updated_at");
            // Required like Name but, unlike Name, it has no unique index in this method. This
            // mapping therefore allows two sites with the same value.
            entity.Property(e => e.UrlNamespace)
                .IsRequired()
                .HasMaxLength(255)
                .HasComment("String used in the construction of URLs that target this site.")
                .HasColumnName("url_namespace");
            entity.Property(e => e.UserQuota)
                .HasComment("SUPPRESS_DOC_OUTPUT")
                .HasColumnName("user_quota");
            entity.Property(e => e.UserVisibility)
                .HasComment("Whether to user visibility is set to 0 - FULL or 1 - LIMITED")
                .HasColumnName("user_visibility");
            // Nullable with a false default, the same shape as SelfServiceSchedulesEnabled above.
            entity.Property(e => e.VersionHistoryEnabled)
                .HasDefaultValueSql("false")
                .HasComment("Setting for enabling/disabling version history on a site")
                .HasColumnName("version_history_enabled");
            entity.Property(e => e.VizInTooltipEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting for enabling/disabling Viz in Tooltip on a site")
                .HasColumnName("viz_in_tooltip_enabled");
            entity.Property(e => e.VizRecsEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting for enabling/disabling Viz Recommendations on a site")
                .HasColumnName("viz_recs_enabled");
            entity.Property(e => e.VizRecsUsernameEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting for enabling/disabling the display of usernames along with viz recommendations")
                .HasColumnName("viz_recs_username_enabled");
            entity.Property(e => e.WebEditingEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("One of two options for web editing enabled: on, off")
                .HasColumnName("web_editing_enabled");
            // The default is the integer literal 1, not true, so this column holds numeric codes
            // while most neighbouring flags are booleans.
            entity.Property(e => e.WebExtractionEnabled)
                .HasDefaultValueSql("1")
                .HasComment("Enable or disable extract creation/live 1: enable, 0: disable the default is 1")
                .HasColumnName("web_extraction_enabled");
            // The last mapping in the lambda, using the same NOT NULL plus true-default pattern.
            // New Site columns belong inside this block so they use the same entity builder.
            entity.Property(e => e.WebZoneContentEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting for enabling the Web Page Objects")
                .HasColumnName("web_zone_content_enabled");
        });
    }
}
#nullable restore
#pragma warning restore 1591
