/*
 * Maps the Site entity onto the "sites" table for Entity Framework Core. It names each column,
 * marks which ones are NOT NULL, supplies the SQL defaults the database fills in, and stores a
 * description of the table and of each column as a schema comment. All of it happens inside one
 * lambda passed to modelBuilder.Entity<Site>, which EF Core runs while it builds the model, so
 * nothing here touches data at run time. The two unique indexes decide which inserts and updates
 * the database rejects. The default expressions decide what a new row holds when the application
 * leaves a column unset, and their "::" casts are PostgreSQL syntax.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Infrastructure;

using Seldavex.PowerTools.Repository.Tableau_2021_1;

namespace Seldavex.PowerTools.Repository.Tableau_2021_1
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Configures one entity type on the builder it is given and returns nothing. Its effects
        /// join the model only when the model is built, and EF Core caches a built model, so an
        /// edit here shows up only after the model is rebuilt and, where the schema comes from this
        /// model, after a new migration.
        /// </summary>
        private void ConfigureSite(ModelBuilder modelBuilder)
        {
            // The lambda runs at once against an EntityTypeBuilder<Site>. Each call inside
            // configures a separate aspect, so their order does not matter, and an index may name
            // a property before that property's own block appears.
            modelBuilder.Entity<Site>(entity =>
            {
                // Without this call EF Core would pick the table name by convention. Every query
                // and command it generates for Site targets the "sites" table because of this
                // string.
                entity.ToTable("sites");

                // HasComment only writes a comment into the schema when the table is created or
                // migrated. It has no effect on queries, tracking or saving.
                entity.HasComment("Each record represents a site. Each site holds its own workbooks, datasources, users, etc. Strict isolation between the contents of each site is maintained.");

                // The unique index makes the database refuse a second site with the same Name, and
                // SaveChanges then throws a DbUpdateException. Because SaveChanges runs in a
                // transaction by default, the other changes in that call are rolled back too. A
                // plain unique index on a varchar compares exact text, so "Sales" and "sales"
                // count as different names. Renaming the index string makes a migration drop and
                // recreate the index.
                entity.HasIndex(e => e.Name, "index_sites_on_name")
                    .IsUnique();

                // Rows normally get their Luid from the database default set below. A Luid
                // assigned by the application is inserted exactly as given, and a repeated value
                // fails on this index the same way a duplicate name does.
                entity.HasIndex(e => e.Luid, "sites_luid_unique")
                    .IsUnique();

                // This block sets only the column name and comment. EF Core's naming convention
                // treats a property called Id as the primary key.
                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record.");

                // Many flags below follow the same pattern. IsRequired makes the column NOT NULL,
                // and HasDefaultValueSql writes the raw SQL text into the column's DEFAULT clause.
                // On insert, EF Core leaves out a property that still holds its CLR default value,
                // so the database default is what gets stored for it.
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

                // The default is a quoted string literal cast to text. The database writes
                // 'enabled_by_default' into every row inserted without a mode.
                entity.Property(e => e.AskDataMode)
                    .IsRequired()
                    .HasColumnName("ask_data_mode")
                    .HasDefaultValueSql("'enabled_by_default'::text")
                    .HasComment("Setting the ask data mode for each site");

                entity.Property(e => e.AuthoringDisabled)
                    .HasColumnName("authoring_disabled")
                    .HasComment("If true, then web authoring is disabled.");

                entity.Property(e => e.AutoSuspendRefreshEnabled)
                    .IsRequired()
                    .HasColumnName("auto_suspend_refresh_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling/disabling Extract Refresh Auto Suspend feature on a site");

                // Defaults are SQL text, not C# values. Until SaveChanges runs, a new Site object
                // in memory holds its CLR default rather than 32; after the insert, EF Core reads
                // the value the database generated back into the object.
                entity.Property(e => e.AutoSuspendRefreshInactivityWindow)
                    .HasColumnName("auto_suspend_refresh_inactivity_window")
                    .HasDefaultValueSql("32")
                    .HasComment("Number of days after which extract refresh will be suspended for inactive workbooks.");

                entity.Property(e => e.BiometricsMobileEnabled)
                    .HasColumnName("biometrics_mobile_enabled")
                    .HasComment("Setting for enabling/disabling biometrics for mobile clients for a site");

                entity.Property(e => e.CacheWarmupEnabled)
                    .IsRequired()
                    .HasColumnName("cache_warmup_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("True if cache warmup is enabled for this site.");

                // With the default of 30 days, a view last opened 31 days ago falls outside the
                // warm-up window, and one opened 29 days ago falls inside it.
                entity.Property(e => e.CacheWarmupThreshold)
                    .HasColumnName("cache_warmup_threshold")
                    .HasDefaultValueSql("30")
                    .HasComment("How recently a view must have been viewed to run warmup for it in days, defaulting to 30.");

                entity.Property(e => e.CatalogingEnabled)
                    .HasColumnName("cataloging_enabled")
                    .HasComment("Setting for enabling/disabling data cataloging features on a site");

                // The schema does not link this column to commenting_mentions_enabled below. Both
                // default to true, and either can change without the other.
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

                // The default of 2 is the "content and users" mode named in the column comment, so
                // a row inserted without a mode gets the wider of the two modes.
                entity.Property(e => e.ContentAdminMode)
                    .HasColumnName("content_admin_mode")
                    .HasDefaultValueSql("2")
                    .HasComment("One of 1 (content only) or 2 (content and users).");

                entity.Property(e => e.ContentVersionLimit)
                    .HasColumnName("content_version_limit")
                    .HasComment("Maximum number of versions to retain for each content type : workbooks ,datasources ");

                // The column type is forced to timestamp without time zone, so no offset is stored
                // with the value. Code that writes this column and code that reads it must agree
                // on which zone the stored time means.
                entity.Property(e => e.CreatedAt)
                    .HasColumnName("created_at")
                    .HasColumnType("timestamp without time zone")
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

                entity.Property(e => e.DerivedPermissionsEnabled)
                    .HasColumnName("derived_permissions_enabled")
                    .HasComment("Setting for enabling/disabling derived metadata permissions on a site");

                // Null and 0 both mean disabled, so code that tests this value has to treat the
                // two alike. Only 1 and 2 turn encryption on.
                entity.Property(e => e.ExtractEncryptionMode)
                    .HasColumnName("extract_encryption_mode")
                    .HasComment("Extract encryption mode: whether it is disabled (null or 0), enabled (1), or enforced (2).");

                entity.Property(e => e.FlowAutoSaveEnabled)
                    .IsRequired()
                    .HasColumnName("flow_auto_save_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting to enable or disable auto save feature for flows");

                entity.Property(e => e.FlowsEnabled)
                    .HasColumnName("flows_enabled")
                    .HasComment("Setting for enabling/disabling Tableau Prep flows on a site");

                // The default calls a database function, which the database evaluates on each
                // insert that omits this column. The function has to exist in the database for the
                // DEFAULT clause to be created or used.
                entity.Property(e => e.GuestAccessEnabled)
                    .IsRequired()
                    .HasColumnName("guest_access_enabled")
                    .HasDefaultValueSql("get_default_guest_setting()")
                    .HasComment("Setting for enabling/disabling guest account per site");

                entity.Property(e => e.IbaEnabled)
                    .HasColumnName("iba_enabled")
                    .HasComment("Setting for enabling/disabling Identity Based Activation on a site. Only applicable for Online");

                // The database starts each new row at 1. This block sets only the column name, the
                // default and the comment.
                entity.Property(e => e.LockVersion)
                    .HasColumnName("lock_version")
                    .HasDefaultValueSql("1")
                    .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");

                // generate_uuid_safer() is a database function that runs on each insert where EF
                // Core omits this column. Together with the unique index on the same column, no
                // two stored sites can share a value.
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

                entity.Property(e => e.MixedContentEnabled)
                    .IsRequired()
                    .HasColumnName("mixed_content_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling/disabling mixed content on a site");

                // Name is NOT NULL and limited to 255 characters. EF Core does not check the
                // length before saving, so a longer string reaches the database, whose
                // varchar(255) column rejects it and makes SaveChanges throw. An empty string
                // still satisfies NOT NULL; only null is refused.
                entity.Property(e => e.Name)
                    .IsRequired()
                    .HasColumnName("name")
                    .HasMaxLength(255)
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

                // The default literal is quoted and cast to bigint because 3,000,000,000 is above
                // 2,147,483,647, the largest 32-bit integer. A new row inserted without a quota
                // therefore starts with a 3,000,000,000-byte allowance.
                entity.Property(e => e.PersonalSpaceStorageQuota)
                    .HasColumnName("personal_space_storage_quota")
                    .HasDefaultValueSql("'3000000000'::bigint")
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

                // This default is the same bigint literal as the personal space quota, but the two
                // columns are set independently and share nothing at run time.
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

                // Unlike most flags in this block, the default here is false and the column is not
                // marked required, so new rows start with self-service schedules off.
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
                    .HasColumnName("start_page_uri")
                    .HasComment("if not set the value from global_settings.start_page_uri is used");

                // The default literal is cast to character varying to match the column type. This
                // configuration enforces only the 255-character limit, not the three listed words.
                entity.Property(e => e.Status)
                    .HasColumnName("status")
                    .HasDefaultValueSql("'active'::character varying")
                    .HasMaxLength(255)
                    .HasComment("One of \"active\" \"suspended\" or \"locked\".");

                entity.Property(e => e.StatusReason)
                    .HasColumnName("status_reason")
                    .HasMaxLength(255)
                    .HasComment("Holds an explanation for why a site is in a \"suspended\" status.");

                // The unit here is megabytes, while the personal space and sandbox quotas are in
                // bytes, so convert units before comparing these values.
                entity.Property(e => e.StorageQuota)
                    .HasColumnName("storage_quota")
                    .HasComment("Maximum storage for the site in megabytes.");

                // This column has a default of true but, unlike subscriptions_enabled below, is
                // not marked required here.
                entity.Property(e => e.SubscribeOthersEnabled)
                    .HasColumnName("subscribe_others_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling/disabling the subscribe others functionality on a site");

                entity.Property(e => e.SubscriptionsEnabled)
                    .IsRequired()
                    .HasColumnName("subscriptions_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("True if subscriptions are allowed for this site, otherwise false.");

                // The default is false, so a new row starts with this access off unless the insert
                // sets it.
                entity.Property(e => e.SupportAccessEnabled)
                    .HasColumnName("support_access_enabled")
                    .HasDefaultValueSql("false")
                    .HasComment("Setting for enabling/disabling access to a Tableau Online site by a Tableau support user");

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

                entity.Property(e => e.UpdatedAt)
                    .HasColumnName("updated_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The last time any changes were made to this record.");

                // UrlNamespace is NOT NULL and limited to 255 characters, the same limit as Name.
                // An empty string passes the NOT NULL rule; only null is refused.
                entity.Property(e => e.UrlNamespace)
                    .IsRequired()
                    .HasColumnName("url_namespace")
                    .HasMaxLength(255)
                    .HasComment("String used in the construction of URLs that target this site.");

                entity.Property(e => e.UserQuota)
                    .HasColumnName("user_quota")
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                entity.Property(e => e.UserVisibility)
                    .HasColumnName("user_visibility")
                    .HasComment("Whether to user visibility is set to 0 - FULL or 1 - LIMITED");

                // The default is false, so new rows start with version history off.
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

                // The default is the integer literal 1 rather than the word true used by the
                // boolean columns, matching the 1/0 codes in the column comment.
                entity.Property(e => e.WebExtractionEnabled)
                    .HasColumnName("web_extraction_enabled")
                    .HasDefaultValueSql("1")
                    .HasComment("Enable or disable extract creation/live 1: enable, 0: disable the default is 1");

                // This is the last column configured. The closing brace ends the lambda, after
                // which the Site configuration is complete for this model build.
                entity.Property(e => e.WebZoneContentEnabled)
                    .IsRequired()
                    .HasColumnName("web_zone_content_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling the Web Page Objects");
            });
            
        }
    }
}
