/*
 * Builds the Entity Framework Core mapping of the Site entity onto the PostgreSQL "sites" table,
 * as one piece of the partial TableauDbContext. ConfigureSite takes the ModelBuilder and
 * configures a single entity block. That block names the table, declares two unique indexes and
 * maps each property to its snake_case column. Each column gets a comment and, where given, a NOT
 * NULL rule, a length limit, a column type or a SQL default. None of these calls reads or writes
 * rows; they only shape the model that EF Core uses to translate queries and saves. Defaults are
 * SQL expressions evaluated by the database at insert time, not values assigned in C#.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3;

internal partial class TableauDbContext : DbContext
{
    /// <summary>
    /// Has effect only while the model is being built: EF Core builds the model once per context
    /// type and caches it, so this must run on the ModelBuilder before that model is finalized.
    /// </summary>
    private void ConfigureSite(ModelBuilder modelBuilder)
    {
        // All Site configuration is applied inside this one lambda, so the order of the calls has
        // no effect on the resulting model. After Id, the properties are listed alphabetically,
        // which makes a given column easy to find.
        modelBuilder.Entity<Site>(entity =>
        {
            // Without this mapping EF Core would name the table after the DbSet property or the
            // entity type, and every query for Site would target a table of that name instead.
            entity.ToTable("sites");

            // Stored as a database comment on the table when the schema is created from this
            // model; it changes nothing in how queries run.
            entity.HasComment("Each record represents a site. Each site holds its own workbooks, datasources, users, etc. Strict isolation between the contents of each site is maintained.");

            // The explicit index name lets the model match the existing index. Because the index
            // is unique, saving a second site with an equal name makes PostgreSQL reject the row,
            // which surfaces as a DbUpdateException from SaveChanges. Under a default
            // deterministic collation the comparison is case-sensitive, so "Sales" and "sales" can
            // both exist.
            entity.HasIndex(e => e.Name, "index_sites_on_name").IsUnique();

            // Together with the generated default on Luid, each inserted row normally gets a
            // distinct value. An explicitly supplied duplicate is rejected by the database at save
            // time.
            entity.HasIndex(e => e.Luid, "sites_luid_unique").IsUnique();

            // No HasKey call appears in this mapping, so Id is the key by EF Core's naming
            // convention; only its column name and comment are set here.
            entity.Property(e => e.Id).HasColumnName("id").HasComment("Primary key for the record.");
            // This block shows the pattern repeated throughout: IsRequired makes the column NOT
            // NULL, and HasDefaultValueSql marks the property as generated on add. When the
            // property still holds its CLR default, EF Core leaves the column out of the INSERT
            // and PostgreSQL stores true instead.
            entity.Property(e => e.AfeEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Alternative Federation Engine (afe) is enabled or not")
                .HasColumnName("afe_enabled");
            // This property has neither a default nor IsRequired, so its nullability follows the
            // property's CLR type. Whatever the entity carries at save time is written as is.
            entity.Property(e => e.AllowLiveQuerySync).HasComment("Setting for allowing live query sync on a site").HasColumnName("allow_live_query_sync");
            entity.Property(e => e.AllowSubscriptionsAttachPdf)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Whether to allow users to attach PDFs to subscription emails.")
                .HasColumnName("allow_subscriptions_attach_pdf");
            // The "::text" suffix is a PostgreSQL cast, so the default inserted is the text value
            // enabled_by_default.
            entity.Property(e => e.AskDataMode)
                .IsRequired()
                .HasDefaultValueSql("'enabled_by_default'::text")
                .HasComment("Setting the ask data mode for each site")
                .HasColumnName("ask_data_mode");
            entity.Property(e => e.AuthoringDisabled).HasComment("If true, then web authoring is disabled.").HasColumnName("authoring_disabled");
            entity.Property(e => e.AutoSuspendRefreshEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting for enabling/disabling Extract Refresh Auto Suspend feature on a site")
                .HasColumnName("auto_suspend_refresh_enabled");
            // This property has a default but no IsRequired, so the default applies only when EF
            // Core omits the value at insert. A later update can still write null if the CLR type
            // allows it. A new site with the value left unset gets 32.
            entity.Property(e => e.AutoSuspendRefreshInactivityWindow)
                .HasDefaultValueSql("32")
                .HasComment("Number of days after which extract refresh will be suspended for inactive workbooks.")
                .HasColumnName("auto_suspend_refresh_inactivity_window");
            entity.Property(e => e.BiometricsMobileEnabled).HasComment("Setting for enabling/disabling biometrics for mobile clients for a site").HasColumnName("biometrics_mobile_enabled");
            entity.Property(e => e.CacheWarmupEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("True if cache warmup is enabled for this site.")
                .HasColumnName("cache_warmup_enabled");
            // When the value is left unset at insert, it becomes 30. Per the column comment, this
            // means views seen within the last 30 days qualify for warmup.
            entity.Property(e => e.CacheWarmupThreshold)
                .HasDefaultValueSql("30")
                .HasComment("How recently a view must have been viewed to run warmup for it in days, defaulting to 30.")
                .HasColumnName("cache_warmup_threshold");
            entity.Property(e => e.CatalogingEnabled).HasComment("Setting for enabling/disabling data cataloging features on a site").HasColumnName("cataloging_enabled");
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
            // A new site with this value unset is stored with 2, the second of the two codes
            // listed in the comment.
            entity.Property(e => e.ContentAdminMode)
                .HasDefaultValueSql("2")
                .HasComment("One of 1 (content only) or 2 (content and users).")
                .HasColumnName("content_admin_mode");
            entity.Property(e => e.ContentVersionLimit).HasComment("Maximum number of versions to retain for each content type : workbooks ,datasources ").HasColumnName("content_version_limit");
            // "timestamp without time zone" stores no offset, so readers must know which zone the
            // writer used. No database default is configured, so the value saved is whatever the
            // entity carries.
            entity.Property(e => e.CreatedAt)
                .HasColumnType("timestamp without time zone")
                .HasComment("The time at which this record was created.")
                .HasColumnName("created_at");
            entity.Property(e => e.CustomSubscriptionEmail).HasComment("The email from which to send subscriptions.").HasColumnName("custom_subscription_email");
            entity.Property(e => e.CustomSubscriptionFooter).HasComment("Content to be placed as the footer in each subscription email sent.").HasColumnName("custom_subscription_footer");
            entity.Property(e => e.DataAlertsEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting for enabling/disabling data driven alerts on a site")
                .HasColumnName("data_alerts_enabled");
            entity.Property(e => e.DerivedPermissionsEnabled).HasComment("Setting for enabling/disabling derived metadata permissions on a site").HasColumnName("derived_permissions_enabled");
            entity.Property(e => e.EinsteinInFlowEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Whether einstein is enabled for flow on this site or not")
                .HasColumnName("einstein_in_flow_enabled");
            entity.Property(e => e.ExtractEncryptionMode).HasComment("Extract encryption mode: whether it is disabled (null or 0), enabled (1), or enforced (2).").HasColumnName("extract_encryption_mode");
            entity.Property(e => e.FlowAutoSaveEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting to enable or disable auto save feature for flows")
                .HasColumnName("flow_auto_save_enabled");
            entity.Property(e => e.FlowsEnabled).HasComment("Setting for enabling/disabling Tableau Prep flows on a site").HasColumnName("flows_enabled");
            // Unlike the literal defaults, this default calls a database function once per
            // inserted row. The stored value therefore depends on database state at insert time,
            // not on anything in C#.
            entity.Property(e => e.GuestAccessEnabled)
                .IsRequired()
                .HasDefaultValueSql("get_default_guest_setting()")
                .HasComment("Setting for enabling/disabling guest account per site")
                .HasColumnName("guest_access_enabled");
            entity.Property(e => e.IbaEnabled).HasComment("Setting for enabling/disabling Identity Based Activation on a site. Only applicable for Online").HasColumnName("iba_enabled");
            // Starts at 1 for a new row when the value is left unset. The mapping sets only its
            // column name and default.
            entity.Property(e => e.LockVersion)
                .HasDefaultValueSql("1")
                .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.")
                .HasColumnName("lock_version");
            // The value comes from a database function evaluated at insert. Because the property
            // is generated on add, EF Core reads the stored value back after SaveChanges, so the
            // entity holds the new luid afterward.
            entity.Property(e => e.Luid)
                .HasDefaultValueSql("generate_uuid_safer()")
                .HasComment("An identifier which is unique to this site.")
                .HasColumnName("luid");
            entity.Property(e => e.MaterializedViewsEnabled).HasComment("a flag to indicate whether the feature of materialized views is enabled for this site or not, enabled if true.").HasColumnName("materialized_views_enabled");
            entity.Property(e => e.MaterializedViewsMode)
                .HasDefaultValueSql("1")
                .HasComment("Code representing the materialized views mode for the site.")
                .HasColumnName("materialized_views_mode");
            entity.Property(e => e.MetricsEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting for enabling the metrics feature")
                .HasColumnName("metrics_enabled");
            entity.Property(e => e.MetricsLevel).HasComment("SUPPRESS_DOC_OUTPUT").HasColumnName("metrics_level");
            entity.Property(e => e.MixedContentEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting for enabling/disabling mixed content on a site")
                .HasColumnName("mixed_content_enabled");
            // The model limits the column to 255 characters. EF Core does not check that length
            // before sending the value, so a longer name fails in the database when saved.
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
            entity.Property(e => e.NotificationEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting for enabling/disabling system notification such as email notification on a site")
                .HasColumnName("notification_enabled");
            entity.Property(e => e.NotifySiteAdminsOnThrottle).HasComment("Setting for allowing site admins to opt in on receiving an email when background jobs are throttled.").HasColumnName("notify_site_admins_on_throttle");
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
            // The cast to bigint is needed because 3000000000 is larger than the 32-bit integer
            // maximum of 2147483647. In bytes, this default is about 2.79 GiB per user.
            entity.Property(e => e.PersonalSpaceStorageQuota)
                .HasDefaultValueSql("'3000000000'::bigint")
                .HasComment("the per user storage quota for personal spaces on a site in bytes. If null is unlimited")
                .HasColumnName("personal_space_storage_quota");
            entity.Property(e => e.ProtocolCacheLifetime).HasComment("Lifetime for native connections, in minutes").HasColumnName("protocol_cache_lifetime");
            entity.Property(e => e.ProtocolGroupSizeLimit).HasComment("Limit on connection parallelism").HasColumnName("protocol_group_size_limit");
            entity.Property(e => e.PublicCollectionsEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting for enabling public collections")
                .HasColumnName("public_collections_enabled");
            entity.Property(e => e.QueryLimit).HasComment("SUPPRESS_DOC_OUTPUT").HasColumnName("query_limit");
            entity.Property(e => e.RefreshTokenSetting)
                .HasDefaultValueSql("2")
                .HasComment("If true, oauth is enabled on server, allowing connected clients.")
                .HasColumnName("refresh_token_setting");
            entity.Property(e => e.RequestAccess).HasComment("One of 3 options for request access: on, off, custom_note").HasColumnName("request_access");
            entity.Property(e => e.RunNowEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting for allowing run now background jobs.")
                .HasColumnName("run_now_enabled");
            entity.Property(e => e.SandboxDatasourcesEnabled).HasComment("Whether to enable datasources on sandboxes for the site or not").HasColumnName("sandbox_datasources_enabled");
            entity.Property(e => e.SandboxEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Whether to enable sandbox for the site or not")
                .HasColumnName("sandbox_enabled");
            entity.Property(e => e.SandboxFlowsEnabled).HasComment("Whether to enable flows on sandboxes for the site or not").HasColumnName("sandbox_flows_enabled");
            // This default uses the same 3000000000-byte bigint value as the personal space quota,
            // for the same reason: the number does not fit in a 32-bit integer.
            entity.Property(e => e.SandboxStorageQuota)
                .HasDefaultValueSql("'3000000000'::bigint")
                .HasComment("the per user storage quota for sandboxes on a site in bytes. If null is unlimited")
                .HasColumnName("sandbox_storage_quota");
            entity.Property(e => e.SelfServiceScheduleForFlowEnabled).HasComment("Setting for allowing self service schedule for flow.").HasColumnName("self_service_schedule_for_flow_enabled");
            entity.Property(e => e.SelfServiceScheduleForRefreshEnabled).HasComment("Setting for allowing self service schedule for refresh.").HasColumnName("self_service_schedule_for_refresh_enabled");
            // The default is false here rather than true. Without IsRequired, nullability again
            // follows the CLR type.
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
            entity.Property(e => e.StartPageUri).HasComment("if not set the value from global_settings.start_page_uri is used").HasColumnName("start_page_uri");
            // The mapping does not limit the column to the three values named in its comment; the
            // model accepts any string up to 255 characters. An unset value at insert becomes
            // active through the varchar cast.
            entity.Property(e => e.Status)
                .HasMaxLength(255)
                .HasDefaultValueSql("'active'::character varying")
                .HasComment("One of \"active\" \"suspended\" or \"locked\".")
                .HasColumnName("status");
            // Nothing in this mapping ties this column to Status; it is an independent
            // nullable-by-type string of at most 255 characters.
            entity.Property(e => e.StatusReason)
                .HasMaxLength(255)
                .HasComment("Holds an explanation for why a site is in a \"suspended\" status.")
                .HasColumnName("status_reason");
            // Its comment gives megabytes, unlike the per-user quotas above, which are in bytes. A
            // value of 1024 here means about 1 GB, not 1 KB.
            entity.Property(e => e.StorageQuota).HasComment("Maximum storage for the site in megabytes.").HasColumnName("storage_quota");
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
            // A new site with this value unset is stored with a limit of 50.
            entity.Property(e => e.TagLimit)
                .HasDefaultValueSql("50")
                .HasComment("Setting the max tag limit")
                .HasColumnName("tag_limit");
            entity.Property(e => e.TierAuthorCapacity).HasComment("Max site-wide tier author license capacity limit.").HasColumnName("tier_author_capacity");
            entity.Property(e => e.TierBasicUserCapacity).HasComment("Max site-wide tier basic user license capacity limit.").HasColumnName("tier_basic_user_capacity");
            entity.Property(e => e.TierInteractorCapacity).HasComment("Max site-wide tier interactor license capacity limit.").HasColumnName("tier_interactor_capacity");
            // Per its comment, both null and an empty string fall back to the server time zone, so
            // readers should treat the two the same way.
            entity.Property(e => e.TimeZone).HasComment("IANA time zone name to be used with Hyper connections on this site. If not set or is empty then the server time zone is used.").HasColumnName("time_zone");
            // Mapped like CreatedAt, with no offset and no default. Nothing in this configuration
            // refreshes the value on update, so the entity must carry the new time when saved.
            entity.Property(e => e.UpdatedAt)
                .HasColumnType("timestamp without time zone")
                .HasComment("The last time any changes were made to this record.")
                .HasColumnName("updated_at");
            // Required and limited to 255 characters, but unlike Name it has no unique index in
            // this mapping. Uniqueness of URL namespaces is not enforced by this model.
            entity.Property(e => e.UrlNamespace)
                .IsRequired()
                .HasMaxLength(255)
                .HasComment("String used in the construction of URLs that target this site.")
                .HasColumnName("url_namespace");
            entity.Property(e => e.UserQuota).HasComment("SUPPRESS_DOC_OUTPUT").HasColumnName("user_quota");
            entity.Property(e => e.UserVisibility).HasComment("Whether to user visibility is set to 0 - FULL or 1 - LIMITED").HasColumnName("user_visibility");
            // This is another false default without IsRequired, so a new site has version history
            // off unless the entity sets it.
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
            // This default is the numeric literal 1 rather than true. Per its comment, 1 means
            // extract creation is enabled and 0 means it is disabled.
            entity.Property(e => e.WebExtractionEnabled)
                .HasDefaultValueSql("1")
                .HasComment("Enable or disable extract creation/live 1: enable, 0: disable the default is 1")
                .HasColumnName("web_extraction_enabled");
            // This is the last property in the block; it follows the same NOT NULL plus
            // true-default pattern as the other feature flags.
            entity.Property(e => e.WebZoneContentEnabled)
                .IsRequired()
                .HasDefaultValueSql("true")
                .HasComment("Setting for enabling the Web Page Objects")
                .HasColumnName("web_zone_content_enabled");
        });
    }
}
