/*
 * Builds the Entity Framework Core model for the site entity by mapping each Site property onto a
 * snake_case column of the PostgreSQL table sites. ConfigureSite receives the ModelBuilder and, in
 * one Entity<Site> callback, sets the table name, a table comment, two unique indexes, and for
 * each column its name, requiredness, maximum length, database default and column comment. The
 * method keeps no state of its own and only records configuration that EF Core reads when it
 * builds the model. It must therefore run while the model is being created, and any change here
 * alters both the SQL EF Core generates and any migration derived from this model.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Data.Common;
using Npgsql;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;


namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{
    /// <summary>
    /// The mapping between database and actual objects
    /// </summary>
    internal partial class TableauDbContext
    {
        /// <summary>
        /// Records the full mapping for Site on the given builder and returns nothing. All
        /// configuration sits inside the Entity&lt;Site&gt; callback, so calling it again would
        /// configure the same entity type again rather than add a second one. Column names are
        /// given explicitly because the CLR names are PascalCase while every column here is lower
        /// snake_case.
        /// </summary>
        void ConfigureSite(ModelBuilder modelBuilder)
        {
            // The lambda runs immediately against the entity type builder for Site, so each call
            // below adds to the same entity configuration in the order written.
            modelBuilder.Entity<Site>(entity =>
            {
                // Npgsql quotes identifiers, so the lowercase name must match the table exactly; a
                // PascalCase name here would point to a different, quoted table.
                entity.ToTable("sites");

                // Text given to HasComment is written only into the schema as a comment when a
                // migration creates or alters the table; it has no effect on queries or on saving.
                entity.HasComment("Each record represents a site. Each site holds its own workbooks, datasources, users, etc. Strict isolation between the contents of each site is maintained.");

                // The unique index means two rows can never share a name. A second insert or
                // update with an existing name is rejected by PostgreSQL at SaveChanges, and EF
                // Core surfaces that as a DbUpdateException. The match is on the exact stored
                // value, so "Sales" and "sales" count as different names.
                entity.HasIndex(e => e.Name, "index_sites_on_name")
                    .IsUnique();

                // A unique index on luid, together with the database default further down, lets
                // each row carry a separate identifier alongside the numeric key. A duplicate luid
                // fails at SaveChanges in the same way as a duplicate name.
                entity.HasIndex(e => e.Luid, "sites_luid_unique")
                    .IsUnique();

                // Only the column name and comment are set here; Id is the key because EF Core
                // treats a property named Id as the primary key by convention.
                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record.");

                // IsRequired makes the column NOT NULL, while HasDefaultValueSql("true") lets the
                // database fill the value when EF Core leaves the column out of the INSERT. EF
                // Core leaves a column with a database default out when the property still holds
                // its CLR default, so a nullable property left as null on a new Site ends up true
                // in the database. The same pairing is used by every later boolean that is both
                // required and defaults to true.
                entity.Property(e => e.AfeEnabled)
                    .IsRequired()
                    .HasColumnName("afe_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Alternative Federation Engine (afe) is enabled or not");

                // No IsRequired and no default are set here, so the column's nullability follows
                // the CLR type of the property, and a new row gets whatever value the entity
                // carries.
                entity.Property(e => e.AllowLiveQuerySync)
                    .HasColumnName("allow_live_query_sync")
                    .HasComment("Setting for allowing live query sync on a site");

                entity.Property(e => e.AllowSubscriptionsAttachPdf)
                    .IsRequired()
                    .HasColumnName("allow_subscriptions_attach_pdf")
                    .HasDefaultValueSql("true")
                    .HasComment("Whether to allow users to attach PDFs to subscription emails.");

                // The default is a SQL text literal with an explicit cast, so a new row without a
                // value stores the string enabled_by_default rather than a number.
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

                // When the value is left out on insert, the database sets 32, which the column
                // comment gives as a count of days.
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

                // When the value is left out on insert, the database sets 30 days, the figure the
                // column comment also names.
                entity.Property(e => e.CacheWarmupThreshold)
                    .HasColumnName("cache_warmup_threshold")
                    .HasDefaultValueSql("30")
                    .HasComment("How recently a view must have been viewed to run warmup for it in days, defaulting to 30.");

                entity.Property(e => e.CatalogingEnabled)
                    .HasColumnName("cataloging_enabled")
                    .HasComment("Setting for enabling/disabling data cataloging features on a site");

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

                // The default of 2 selects content and users, one of the two codes listed in the
                // column comment.
                entity.Property(e => e.ContentAdminMode)
                    .HasColumnName("content_admin_mode")
                    .HasDefaultValueSql("2")
                    .HasComment("One of 1 (content only) or 2 (content and users).");

                entity.Property(e => e.ContentVersionLimit)
                    .HasColumnName("content_version_limit")
                    .HasComment("Maximum number of versions to retain for each content type : workbooks ,datasources ");

                // The column type stores no offset, so a value read back has no time zone
                // attached. Every writer has to use the same zone convention for created_at values
                // to compare correctly.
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

                entity.Property(e => e.DerivedPermissionsEnabled)
                    .HasColumnName("derived_permissions_enabled")
                    .HasComment("Setting for enabling/disabling derived metadata permissions on a site");

                entity.Property(e => e.DqwSubscriptionsEnabled)
                    .IsRequired()
                    .HasColumnName("dqw_subscriptions_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Whether dqw subscriptions are enabled on this site or not");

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

                // Both null and 0 mean disabled, so code that reads this value must treat the two
                // the same. For example, a check that only compares against 0 would count a null
                // row as not disabled, even though the column comment says it is.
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
                    .HasColumnName("flow_output_subscriptions_data_in_email_body_enabled")
                    .HasComment("Whether data in email body is enabled for flow output subscriptions on this site or not");

                entity.Property(e => e.FlowOutputSubscriptionsEnabled)
                    .IsRequired()
                    .HasColumnName("flow_output_subscriptions_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Whether flow output subscriptions are enabled on this site or not");

                entity.Property(e => e.FlowsEnabled)
                    .HasColumnName("flows_enabled")
                    .HasComment("Setting for enabling/disabling Seldavex Prep flows on a site");

                // The default calls a database function, get_default_guest_setting(), on each
                // insert that leaves the column out, so the stored value comes from the database
                // rather than from this mapping.
                entity.Property(e => e.GuestAccessEnabled)
                    .IsRequired()
                    .HasColumnName("guest_access_enabled")
                    .HasDefaultValueSql("get_default_guest_setting()")
                    .HasComment("Setting for enabling/disabling guest account per site");

                entity.Property(e => e.IbaEnabled)
                    .HasColumnName("iba_enabled")
                    .HasComment("Setting for enabling/disabling Identity Based Activation on a site. Only applicable for Online");

                entity.Property(e => e.LinkedTasksEnabled)
                    .HasColumnName("linked_tasks_enabled")
                    .HasComment("True if scheduling linked tasks is enabled for this site.");

                entity.Property(e => e.LinkedTasksRunNowEnabled)
                    .HasColumnName("linked_tasks_run_now_enabled")
                    .HasComment("True if linked tasks run now is enabled for this site.");

                // A new row starts at 1 when EF Core leaves the column out of the insert.
                entity.Property(e => e.LockVersion)
                    .HasColumnName("lock_version")
                    .HasDefaultValueSql("1")
                    .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");

                // generate_uuid_safer() runs in the database at insert time. A Site saved without
                // a luid therefore gets its value from the database, and the unique index declared
                // above keeps that value distinct across rows.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("An identifier which is unique to this site.");

                // Two separate columns carry this feature: this boolean and the coded mode below,
                // which defaults to 1.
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

                // HasMaxLength(255) maps the column to character varying(255). EF Core does not
                // check the length before saving, so a longer name is rejected by PostgreSQL at
                // SaveChanges. Combined with IsRequired and the unique index, every row has a
                // name, no longer than 255 characters and not shared with another row.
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

                // The default is in bytes: 2048000000 bytes is about 2.05 GB per user. It still
                // fits below the 32-bit integer maximum of 2147483647. The column comment treats
                // null as unlimited, so null must not be read as zero.
                entity.Property(e => e.PersonalSpaceStorageQuota)
                    .HasColumnName("personal_space_storage_quota")
                    .HasDefaultValueSql("2048000000")
                    .HasComment("the per user storage quota for personal spaces on a site in bytes. If null is unlimited");

                // The column comment gives this lifetime in minutes, unlike the day-based windows
                // above.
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

                // This default is also in bytes, 3000000000, or 3 GB per user. It is above the
                // 32-bit integer maximum of 2147483647, so the literal carries an explicit bigint
                // cast. As with personal space, the column comment treats null as unlimited.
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

                // The default here is false, unlike most feature switches in this mapping, so a
                // new site has self service schedules off unless a value is given.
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

                // A null value falls back to global_settings.start_page_uri, so readers must
                // resolve the fallback themselves rather than treat null as having no start page.
                entity.Property(e => e.StartPageUri)
                    .HasColumnName("start_page_uri")
                    .HasComment("if not set the value from global_settings.start_page_uri is used");

                // The default 'active' fits within the 255-character limit set here, so a new site
                // with no status starts as active. The column comment lists active, suspended and
                // locked as the expected values; the mapping itself does not restrict the text to
                // those three.
                entity.Property(e => e.Status)
                    .HasMaxLength(255)
                    .HasColumnName("status")
                    .HasDefaultValueSql("'active'::character varying")
                    .HasComment("One of \"active\" \"suspended\" or \"locked\".");

                // The reason is limited to 255 characters like the status, and the column comment
                // ties it to the suspended state.
                entity.Property(e => e.StatusReason)
                    .HasMaxLength(255)
                    .HasColumnName("status_reason")
                    .HasComment("Holds an explanation for why a site is in a \"suspended\" status.");

                // The column comment gives this quota in megabytes, while the personal space and
                // sandbox quotas above are in bytes. A site quota of 1024 therefore means 1024 MB,
                // about 1.07 billion bytes, and values must be converted before they are compared
                // with the per-user quotas.
                entity.Property(e => e.StorageQuota)
                    .HasColumnName("storage_quota")
                    .HasComment("Maximum storage for the site in megabytes.");

                // This column has a default of true but no IsRequired, so it can hold null where
                // the required switches above cannot.
                entity.Property(e => e.SubscribeOthersEnabled)
                    .HasColumnName("subscribe_others_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling/disabling the subscribe others functionality on a site");

                entity.Property(e => e.SubscriptionsEnabled)
                    .IsRequired()
                    .HasColumnName("subscriptions_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("True if subscriptions are allowed for this site, otherwise false.");

                // The default is false, so a new site starts with this access off.
                entity.Property(e => e.SupportAccessEnabled)
                    .HasColumnName("support_access_enabled")
                    .HasDefaultValueSql("false")
                    .HasComment("Setting for enabling/disabling access to a Seldavex Online site by a Seldavex support user");

                // When the value is left out on insert, the database sets the limit to 50.
                entity.Property(e => e.TagLimit)
                    .HasColumnName("tag_limit")
                    .HasDefaultValueSql("50")
                    .HasComment("Setting the max tag limit");

                // The three tier capacity columns have no default, so a new site carries whatever
                // values the entity holds at insert time.
                entity.Property(e => e.TierAuthorCapacity)
                    .HasColumnName("tier_author_capacity")
                    .HasComment("Max site-wide tier author license capacity limit.");

                entity.Property(e => e.TierBasicUserCapacity)
                    .HasColumnName("tier_basic_user_capacity")
                    .HasComment("Max site-wide tier basic user license capacity limit.");

                entity.Property(e => e.TierInteractorCapacity)
                    .HasColumnName("tier_interactor_capacity")
                    .HasComment("Max site-wide tier interactor license capacity limit.");

                // Both null and an empty string fall back to the server time zone, so code that
                // reads this value must check for both cases.
                entity.Property(e => e.TimeZone)
                    .HasColumnName("time_zone")
                    .HasComment("IANA time zone name to be used with Hyper connections on this site. If not set or is empty then the server time zone is used.");

                // The column uses the same offset-free type as created_at, so the two timestamps
                // compare only if writers use one zone convention.
                entity.Property(e => e.UpdatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("updated_at")
                    .HasComment("The last time any changes were made to this record.");

                // The column is required and limited to 255 characters like the name. Unlike the
                // name, this mapping declares no unique index on it.
                entity.Property(e => e.UrlNamespace)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("url_namespace")
                    .HasComment("String used in the construction of URLs that target this site.");

                entity.Property(e => e.UserQuota)
                    .HasColumnName("user_quota")
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                // The value is an integer code, where 0 means full visibility and 1 means limited.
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

                // The value is stored as the integer 1 or 0 rather than a boolean, and the
                // database sets 1 (enabled) when the insert leaves it out.
                entity.Property(e => e.WebExtractionEnabled)
                    .HasColumnName("web_extraction_enabled")
                    .HasDefaultValueSql("1")
                    .HasComment("Enable or disable extract creation/live 1: enable, 0: disable the default is 1");

                // This is the last column in the mapping and uses the same required, default-true
                // pattern. A new site therefore has Web Page Objects enabled unless the entity
                // supplies a value.
                entity.Property(e => e.WebZoneContentEnabled)
                    .IsRequired()
                    .HasColumnName("web_zone_content_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling the Web Page Objects");
            });
        }
    }
}
