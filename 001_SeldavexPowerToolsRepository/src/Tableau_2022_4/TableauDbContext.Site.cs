/*
 * Maps the Site entity onto the PostgreSQL table sites for this context's EF Core model.
 * ConfigureSite receives the ModelBuilder while the model is being built. Inside one Entity<Site>
 * lambda it declares the table, two unique indexes and, for each listed property, its column name,
 * nullability, length limit, database default and column comment. Nothing here runs a query. These
 * settings shape the SQL that EF Core generates for Site reads, inserts and updates, and the
 * schema that migrations or EnsureCreated would emit. Database defaults take effect only for
 * columns that EF leaves out of an INSERT.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Npgsql;
using NpgsqlTypes;
using Seldavex.PowerTools.Configuration;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4 
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// This private helper only adds to the model held by modelBuilder. It therefore has an
        /// effect only when it is called during model building, before EF Core finalises the model
        /// and caches it for the context type.
        /// </summary>
        private void ConfigureSite(ModelBuilder modelBuilder)
        {
            // Entity<Site> with a lambda gathers every Site setting on one builder. If
            // Entity<Site> is configured again elsewhere, those calls add to the same entity type
            // instead of replacing it, and a later conflicting setting overrides an earlier one.
            modelBuilder.Entity<Site>(entity =>
            {
                // No schema argument is given, so the table resolves in the provider's default
                // schema. Renaming the table here changes every SQL statement EF generates for
                // Site.
                entity.ToTable("sites");

                // HasComment only stores descriptive text in the model, which migrations emit as a
                // COMMENT ON statement. It has no effect on queries or validation, and the same
                // holds for each property's HasComment below.
                entity.HasComment("Each record represents a site. Each site holds its own workbooks, datasources, users, etc. Strict isolation between the contents of each site is maintained.");

                // This unique index has an explicit name. Where the database carries it, inserting
                // a site with an existing Name, or renaming one to it, makes the database reject
                // the row and SaveChanges throw DbUpdateException. Comparison follows the column
                // collation, so under PostgreSQL's default deterministic collation "Sales" and
                // "sales" count as different names.
                entity.HasIndex(e => e.Name, "index_sites_on_name")
                    .IsUnique();

                // This index is unique like the name index. Luid, however, is filled by the
                // database default below whenever EF omits it from the INSERT. A duplicate-key
                // error here therefore comes from a value assigned in code or from that default
                // producing a repeat.
                entity.HasIndex(e => e.Luid, "sites_luid_unique")
                    .IsUnique();

                // No HasKey call appears, so EF Core's convention takes the property named Id as
                // the primary key. If Id has an integer type, the same convention treats it as
                // generated by the database on insert and reads the new value back into the
                // entity.
                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record.");

                // This column has no default and no IsRequired. Whether NULL is allowed follows
                // the property's CLR type, and an insert writes whatever the entity holds, which
                // is not necessarily one of the two codes the comment lists.
                entity.Property(e => e.AdminInsightsPublishFrequency)
                    .HasColumnName("admin_insights_publish_frequency")
                    .HasComment("Publish frequency of admin insights. 0 is daily, 1 is weekly");

                // IsRequired makes the column NOT NULL. HasDefaultValueSql marks the property as
                // generated on add: EF omits it from the INSERT while it holds its CLR type's
                // default value, PostgreSQL then writes true, and EF reads that value back. Every
                // required flag below with a true default follows the same pattern.
                entity.Property(e => e.AfeEnabled)
                    .IsRequired()
                    .HasColumnName("afe_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Alternative Federation Engine (afe) is enabled or not");

                // No database default is configured, so EF sends whatever the entity holds on
                // insert. Whether the column accepts NULL depends on the property's CLR type.
                entity.Property(e => e.AllowLiveQuerySync)
                    .HasColumnName("allow_live_query_sync")
                    .HasComment("Setting for allowing live query sync on a site");

                entity.Property(e => e.AllowSubscriptionsAttachPdf)
                    .IsRequired()
                    .HasColumnName("allow_subscriptions_attach_pdf")
                    .HasDefaultValueSql("true")
                    .HasComment("Whether to allow users to attach PDFs to subscription emails.");

                // The default is a literal cast to text, so a row inserted without a mode gets
                // 'disabled_by_default'. No length limit or allowed-value list is declared in this
                // mapping, so any string is stored as given.
                entity.Property(e => e.AskDataMode)
                    .IsRequired()
                    .HasColumnName("ask_data_mode")
                    .HasDefaultValueSql("'disabled_by_default'::text")
                    .HasComment("Setting the ask data mode for each site");

                entity.Property(e => e.AuthoringDisabled)
                    .HasColumnName("authoring_disabled")
                    .HasComment("If true, then web authoring is disabled.");

                entity.Property(e => e.AutoSuspendRefreshEnabled)
                    .IsRequired()
                    .HasColumnName("auto_suspend_refresh_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling/disabling Extract Refresh Auto Suspend feature on a site");

                // An insert that leaves this property at its CLR default sends no value for the
                // column, and the row gets 32. For a nullable type, this means an insert through
                // EF cannot store NULL here; only a later update, which sends changed properties,
                // can write it.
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

                // The database default of 30 matches the "defaulting to 30" in the column comment.
                // Changing one without the other puts the stored documentation out of step with
                // the schema.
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

                // The default of 2 is one of the two codes the comment allows. This mapping does
                // not restrict the column to 1 or 2, so any other integer is stored as given.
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

                // The column is timestamp without time zone, so no offset or DateTimeKind survives
                // a round trip, and all code writing this column must agree on one time zone. No
                // default or value generation is configured, so EF writes whatever CreatedAt
                // holds.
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

                entity.Property(e => e.DataStoryEnabled)
                    .IsRequired()
                    .HasColumnName("data_story_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for making Data Story feature available on a site. Only applicable for Online.");

                entity.Property(e => e.DerivedPermissionsEnabled)
                    .HasColumnName("derived_permissions_enabled")
                    .HasComment("Setting for enabling/disabling derived metadata permissions on a site");

                // HasMaxLength(10000) makes the column character varying(10000). EF does not check
                // the length before saving; PostgreSQL rejects a longer value on insert or update,
                // and the error surfaces from SaveChanges.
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


                // No default is set, so a row inserted without a value gets NULL, which the
                // comment groups with 0 as disabled. Code reading this column has to treat both
                // values alike.
                entity.Property(e => e.ExtractEncryptionMode)
                    .HasColumnName("extract_encryption_mode")
                    .HasComment("Extract encryption mode: whether it is disabled (null or 0), enabled (1), or enforced (2).");

                entity.Property(e => e.FlowAutoSaveEnabled)
                    .IsRequired()
                    .HasColumnName("flow_auto_save_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting to enable or disable auto save feature for flows");

                // Unlike the data-in-body flag below, this one has neither IsRequired nor a
                // default. A new row therefore gets whatever the entity holds, and NULL is
                // possible if the type allows it.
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
                    .HasComment("Setting for enabling/disabling Tableau Prep flows on a site");

                // Here the default calls the database function get_default_guest_setting() at
                // insert time, so a new site's value depends on database state rather than a
                // constant. EF reads the produced value back into the entity after SaveChanges.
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

                // Only a column name and a default of 1 are set here. Nothing in this mapping
                // marks LockVersion as a concurrency token.
                entity.Property(e => e.LockVersion)
                    .HasColumnName("lock_version")
                    .HasDefaultValueSql("1")
                    .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");

                // The database evaluates generate_uuid_safer() once per inserted row when EF omits
                // Luid. The resulting value is then subject to the sites_luid_unique index
                // declared above.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("An identifier which is unique to this site.");

                entity.Property(e => e.MaterializedViewsEnabled)
                    .HasColumnName("materialized_views_enabled")
                    .HasComment("a flag to indicate whether the feature of materialized views is enabled for this site or not, enabled if true.");

                // The mode defaults to 1, while MaterializedViewsEnabled has no default. The
                // schema ties neither column to the other, so any combination of flag and mode can
                // be stored.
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


                // No length limit is declared, so this is an unbounded text column. The mapping
                // does not check that the value is an IANA name, and the server-time-zone fallback
                // described in the comment does not happen here.
                entity.Property(e => e.MetricsSnapshottingTimeZone)
                    .HasColumnName("metrics_snapshotting_time_zone")
                    .HasComment("IANA time zone name to be used with metric snapshotting updates on this site. If not set or is empty then the server time zone is used.");

                // The column is required, limited to 30 characters, and defaults to 'LEGACY' cast
                // to character varying. PostgreSQL rejects any longer value on save.
                entity.Property(e => e.MfaEnforcementStatus)
                    .IsRequired()
                    .HasColumnName("mfa_enforcement_status")
                    .HasMaxLength(30)
                    .HasDefaultValueSql("'LEGACY'::character varying")
                    .HasComment("Whether MFA is enforced for TableauID users on a site. Only applicable for Online.");

                entity.Property(e => e.MixedContentEnabled)
                    .IsRequired()
                    .HasColumnName("mixed_content_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling/disabling mixed content on a site");

                // Name is required and capped at 255 characters. Together with
                // index_sites_on_name, this makes it a non-null, unique value of at most 255
                // characters per site.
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

                // The default 2048000000 is below the 32-bit maximum of 2147483647, so it fits a
                // 32-bit integer property, unlike the sandbox quota default below. The comment
                // gives the unit as bytes.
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

                // No length limit or default is set, so the three options named in the comment are
                // not enforced by the schema, and any string or NULL the entity holds is written.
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

                // The default 3000000000 exceeds 2147483647, so the literal is cast to bigint. The
                // property needs a 64-bit type to read this value without overflow.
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

                // The default here is false, unlike most flags in this method, which default to
                // true. Because a bool's CLR default is also false, leaving the property unset and
                // setting it to false store the same value.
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

                // The column is character varying(5000). This mapping performs no fallback to
                // global_settings.start_page_uri, so a stored NULL reads back as NULL.
                entity.Property(e => e.StartPageUri)
                    .HasMaxLength(5000)
                    .HasColumnName("start_page_uri")
                    .HasComment("if not set the value from global_settings.start_page_uri is used");

                // Status defaults to 'active' and is limited to 255 characters. The three states
                // named in the comment are not enforced by this mapping, and nothing here links
                // Status to StatusReason.
                entity.Property(e => e.Status)
                    .HasColumnName("status")
                    .HasMaxLength(255)
                    .HasDefaultValueSql("'active'::character varying")
                    .HasComment("One of \"active\" \"suspended\" or \"locked\".");

                entity.Property(e => e.StatusReason)
                    .HasColumnName("status_reason")
                    .HasMaxLength(255)
                    .HasComment("Holds an explanation for why a site is in a \"suspended\" status.");

                // The comment gives this limit in megabytes, while the two storage quota columns
                // above are in bytes, so values need converting before they are compared.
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
                    .HasComment("Setting for enabling/disabling access to a Tableau Online site by a Tableau support user");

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

                // As with CreatedAt, no value generation is configured, so this mapping does not
                // refresh UpdatedAt on save; EF writes whatever the entity holds, and no offset is
                // stored.
                entity.Property(e => e.UpdatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("updated_at")
                    .HasComment("The last time any changes were made to this record.");

                // UrlNamespace is required and limited to 255 characters. Unlike Name, this
                // mapping declares no unique index on it.
                entity.Property(e => e.UrlNamespace)
                    .IsRequired()
                    .HasColumnName("url_namespace")
                    .HasMaxLength(255)
                    .HasComment("String used in the construction of URLs that target this site.");


                entity.Property(e => e.UserQuota)
                    .HasColumnName("user_quota")
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                // This is an integer code, 0 or 1 per the comment. With no default, an insert
                // writes the entity's value: NULL for a nullable type left unset, otherwise 0.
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

                // The default is 1, which the comment calls enabled. For example, a non-nullable
                // property left at 0 is omitted from the INSERT and the row reads back as 1, so
                // storing 0 takes a later update.
                entity.Property(e => e.WebExtractionEnabled)
                    .HasColumnName("web_extraction_enabled")
                    .HasDefaultValueSql("1")
                    .HasComment("Enable or disable extract creation/live 1: enable, 0: disable the default is 1");

                entity.Property(e => e.WebZoneContentEnabled)
                    .IsRequired()
                    .HasColumnName("web_zone_content_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Setting for enabling the Web Page Objects");

                // Like the other true-defaulted required flags, this value is read back from the
                // database after the insert. Once SaveChanges returns, the in-memory Site
                // therefore matches the stored row for this column.
                entity.Property(e => e.WorkflowExtensionEnabled)
                    .IsRequired()
                    .HasColumnName("workflow_extension_enabled")
                    .HasDefaultValueSql("true")
                    .HasComment("Whether external actions workflow is enabled on this site or not");
            });
        }
    }
}
