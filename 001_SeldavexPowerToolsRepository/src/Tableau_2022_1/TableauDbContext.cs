using Microsoft.EntityFrameworkCore;
using System;
using Seldavex.PowerTools.Repository;

namespace Seldavex.PowerTools.Repository.Tableau_2022_1
{
    /// <summary>
    /// Context over the repository schema. Entity shapes and table mappings come from the entity
    /// classes. This file only adds the column-level facts that conventions cannot infer: comments,
    /// lengths, store defaults, enum types, extensions and sequences.
    /// </summary>
    internal class TableauDbContext : DbContext
    {
        /// <summary>
        /// Parameterless form, for creating the context without passing options in. It then has to
        /// get its provider and connection some other way before the first query.
        /// </summary>
        public TableauDbContext()
        {
        }

        /// <summary>
        /// Takes non-generic options so that one options instance can be shared with other contexts
        /// built on the same repository.
        /// </summary>
        public TableauDbContext(DbContextOptions options)
            : base(options)
        {
        }
        public TableauDbContext(DbContextOptions<TableauDbContext> options)
            : base(options)
        {
        }

        /// <summary>
        /// Most of this configuration only shapes the schema that EF Core would create or migrate.
        /// Reads against an existing repository just pick up the column names, types and defaults
        /// described here.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Each enum's labels are listed in declaration order. PostgreSQL sorts and compares
            // enum values by that order, so reordering the array changes the order the type would
            // be created with.
            modelBuilder
                .HasPostgresEnum("exportable_repository_object_type", new[] { "workbook_with_extracts", "workbook_without_extracts", "datasource_with_extracts", "datasource_without_extracts", "as_is" })
                .HasPostgresEnum("exportable_tables_columns_transformation_type", new[] { "ReEncrypt" })
                .HasPostgresExtension("unaccent")
                .HasPostgresExtension("uuid-ossp");

            modelBuilder.Entity<BackgroundJob>(entity =>
            {
                entity.Property(e => e.CompletedAt).HasComment("The date/time this job was completed.");

                entity.Property(e => e.CreatedAt).HasComment("The date/time the job was created (inserted into the database job queue).");

                entity.Property(e => e.JobName).HasMaxLength(100);

                entity.Property(e => e.ProcessingEndTime).HasComment("The date/time/timezone (as supplied by IWorker) when the job completed. Only in certain cases will this value be populated.");

                entity.Property(e => e.Progress).HasComment("The progress of the job, if applicable.");

                entity.Property(e => e.StartedAt).HasComment("The date/time this job was started.");

                entity.Property(e => e.ToStartAt).HasComment("The date/time the job should be started.");

                entity.Property(e => e.UpdatedAt).HasComment("The date/time the job was updated in the database job queue.");
            });

            modelBuilder.Entity<Container>(entity =>
            {
                entity.Property(e => e.Locked).HasComment("Specifies whether this container has been locked down to prevent certain types of changes (such as deletion) from occurring.");

                entity.Property(e => e.Luid).HasComment("Uniquely identifies the container entity. Container LUID is 32-character, dash-separated UUID of the container. This is the key used in the API to identify a container.");
            });

            modelBuilder.Entity<ContainerContent>(entity =>
            {
                entity.Property(e => e.ContainerType).HasComment("Indicates whether this is a Project or Collection content item.");
            });

            modelBuilder.Entity<Datasource>(entity =>
            {
                entity.Property(e => e.DefaultScheduleUseHint).HasComment("An internal hint into whether a datasource's extracts should be a part of the default schedule.");
                entity.Property(e => e.Luid).HasComment("Uniquely identifies the datasource entity. Datasource LUID is 32-character, dash-separated UUID of the datasource. This is the key used in the API to identify a datasource.");
            });

            modelBuilder.Entity<Domain>(entity =>
            {
                entity.Property(e => e.Nickname).HasMaxLength(256);

                entity.Property(e => e.Sandbox).HasComment("Determines whether site is a sandbox (a site not available by default to the Tableau Site.");

                // Once a property has a store default, EF Core leaves it out of an INSERT whenever
                // the property holds its CLR default. The database value then applies. For this
                // column both are 0, so nothing changes.
                entity.Property(e => e.SandboxType).HasDefaultValueSql("0").HasComment("Indicates the type of sandbox site:\n0  % This flag can be reset by setting tsite.sandbox to false.\n 1  % Nightly sandbox site, which gets reset every night.\n 2  % Trial site, which has to be reset via kit.\n 3  % Nightly sandbox site, which stays exactly as is across nightlies (and is synced with another site on server).");
            });

            modelBuilder.Entity<Extract>(entity =>
            {
                entity.Property(e => e.FinalIncrementalType).HasComment("The incremental type that Backgrounder actually will use, once it counts how big the extract is going to need to be for an incremental type.");

                entity.Property(e => e.HashKey).HasComment("Used to identify whether the contents of an extract has changed after a refresh.\nThis allows the repository to tell - in the case a datasource had an incremental refresh - whether the contents of the extract were updated.\n\nOften this is because no new rows were added and no rows were deleted.\n\nIf the contents hasn't changed after a refresh, this is used to skip publishing a new extract to the Data Engine.\n\nAlso there's special behavior with dailysnap extracts: in cases where a dailysnap extract doesn't change, we can also reuse the extracts from the previous day/week/month.\n\nIf SkipHashCheck is true, then the filesource isn't even read. This is really useful for cloud customers.");

                entity.Property(e => e.IncrementalFieldId).HasComment("The tfield that corresponds to the incremental column. There are several incremental columns (IncrementalField1-5).\nAs they're finalized, they're finalized in the order IncrementalField1-5.\n\nIn rare cases (due to an error, or a user modifying the extract xml), this could be set to the wrong field.\n\nIn these cases, this will be highlighted in the Attention repository.");

                entity.Property(e => e.IntentionalRenameOperation).HasComment("When set to true indicates that an extract was renamed intentionally");

                entity.Property(e => e.LastIncrementalTime).HasComment("This field represents the last value evaluated from the incremental field at refresh time for an incremental extract. It is used in the post-EDA architecture, but does not need to be included in data engine transactions, since only Backgrounder will use it.");

                entity.Property(e => e.MaxRowId).HasComment("For incremental extracts, this field represents the maximum row _row_index_column that exists in the extract. Two use cases for this column: a) Because we use an insert and drop mechanism to refresh incremental extracts (as opposed to truncate and insert), having this column allows Backgrounder to quickly figure out where rows need to be inserted, without having to scan through the entire extract. b) It gives us an error-detection mechanism. We know that all rows from 0 -> max_row_id should be populated, so we can run a quick verification step across the entire extract at the end of building the extract, as a last-resort mechanism to ensure that the row indexes are correct. \nIt is only used by the full refresh code, so the version with no row_index_column will still be able to perform incremental refreshes.");

                entity.Property(e => e.RemoveFromDefaultSchedule).HasComment("Because IncrementalType is used to keep track of the *next* schedule a given extract will use, this field is only used in the *default schedule*. For example, if the user makes a daily extract weekly, the IncrementalType for that extract will be simple, since daily++ == weekly. However, this means that even when it's being built in the weekly schedule, its incremental type will be simple. In cases where a refresh was scheduled to run in a schedule but wasn't executed, the next time this refresh runs with the default schedule, it will then have RemoveFromDefaultSchedule = 1.\nIn post-EDA architecture, this field has been repurposed for 'RemoveFromSchedule'.  That's why it's not a one-time-only field");

                entity.Property(e => e.RowIndexColumn).HasComment("For incremental extracts. This is used as the _row_index_column (see MaxRowId documentation above).\nThe \"maybe\" flag indicates whether Backgrounder is currently writing/updating this column. See MaxRowId documentation above.");

                entity.Property(e => e.RowIndexMaxVal).HasComment("The maximum possible value for an incremental extract, based on the underlying incremental field.\nFor example, for numeric types, it's mac-value-for-that-numeric type (eg 'INT32'). This is used to determine when the '_row_index_column' column will overflow. When the value in this column is close to the maximum value for the numeric type being used for row indexing, Backgrounder takes that into account when doing an incremental refresh, and may choose to do a full-refresh as a workaround.");

                entity.Property(e => e.SchedulableIncrementalType).HasComment("Because customers can customize their own schedule cadences, and extracts can be incrementalized when they were moved into small cadences (eg, from weekly to hourly), we user the SchedulableIncrementalType to keep track of the incremental type of the extract, if it was dropped into a larger cadence (eg, from hourly to weekly). If the extract is re-added to the smaller schedule, this incremental type can be used.\nSchedulableIncrementalType is what the extract WOULD incrementalize if can schedule with it.");

                entity.Property(e => e.SkipHashCheck).HasComment("A flag to skip hash check. This is a customer visible flag that customers need to do via tabcmd");
            });

            modelBuilder.Entity<HistSchedule>(entity =>
            {
                // Fixed-length character(32). Values shorter than 32 characters are space-padded
                // by PostgreSQL when stored.
                entity.Property(e => e.Hash).HasMaxLength(32).IsFixedLength();
            });

            modelBuilder.Entity<HistTask>(entity =>
            {
                entity.Property(e => e.ResultType).HasMaxLength(10);

                entity.Property(e => e.Type).HasMaxLength(64);
            });

            modelBuilder.Entity<HistoricalEvent>(entity =>
            {
                entity.Property(e => e.CompletedAt).HasComment("The date/time the event entry was completed.");

                entity.Property(e => e.CreatedAt).HasComment("The date/time the event entry was created.");

                entity.Property(e => e.CurrentUserId).HasComment("The locally-assigned user ID of the end user associated with the admin impersonating this user.");

                entity.Property(e => e.CurrentUserName).HasComment("User name of the end user associated with the admin impersonating this user.\nCaution: For email users this string variable contains email address.");

                entity.Property(e => e.EndTime).HasComment("The time the event that triggered this logged event ends. This value may be populated by specific event types.");

                entity.Property(e => e.HostName).HasMaxLength(50).HasComment("The name of the host associated with the event.");

                entity.Property(e => e.IpAddress).HasMaxLength(16).IsFixedLength().HasComment("The IP address of the incoming request. Some requests may not include this value.");

                entity.Property(e => e.ProcessingEndTime).HasComment("The date/time/timezone (as supplied by IWorker) when the event completed. Only certain events will populate this column.");

                entity.Property(e => e.ProcessingStartTime).HasComment("The date/time/timezone (as supplied by IWorker) when the event began processing on IWorker. Only certain events will populate this column.");

                entity.Property(e => e.StartTime).HasComment("The time the event that triggered this logged event starts. This value may be populated by certain event types.");

                entity.Property(e => e.ViewId).HasComment("The reference to the View entity that applies to this action.");
            });

            modelBuilder.Entity<Project>(entity =>
            {
                entity.Property(e => e.SandboxClonedFrom).HasComment("If this is a sandbox project, it stores link to its source project in production site.");

                entity.Property(e => e.SandboxSplatUuid).HasComment("Sandbox project refresh auto-deletes any sandbox project with same uuid");
            });

            modelBuilder.Entity<Schedule>(entity =>
            {
                // The store default matches the CLR default for a bool, so an unsuspended schedule
                // inserts the same either way.
                entity.Property(e => e.Suspended).HasDefaultValueSql("false").HasComment("Indicates whether this schedule is suspended, AKA paused.");
            });

            modelBuilder.Entity<Site>(entity =>
            {
                // The store default differs from the CLR default. An entity saved with this
                // property at 0 or false has the column left out of the INSERT, so the row ends up
                // with 1. Turning the feature off on insert therefore needs a follow-up update.
                entity.Property(e => e.ColumnLineageEnabled).HasDefaultValueSql("1").HasComment("Performance optimization (e.g. ability to skip certain stages during processing, such as Proxy Read) that affects the Tableau Catalog feature of Data Management. When enabled, this value is persisted to the Data Management indexing service so that it doesn't need to query for it when processing jobs. It is set to default 1 (TRUE) to enable this feature without requiring a Tableau Server restart. As of 9.3.\nManaged by Configuration.Features:  ColumnLineageEnabled");

                entity.Property(e => e.CreatedAt).HasComment("The timestamp indicating when the site was created on this server.");
                entity.Property(e => e.UpdatedAt).HasComment("The timestamp indicating when the site was last updated.");

                // Same effect as the column above: an insert with 0 or false stores 1.
                entity.Property(e => e.DataQualityWarningsEnabled).HasDefaultValueSql("1").HasComment("Performance optimization (e.g. ability to skip certain stages during processing, such as Proxy Read) that affects the Tableau Catalog feature of Data Management. When enabled, this value is persisted to the Data Management indexing service so that it doesn't need to query for it when processing jobs. It is set to default 1 (TRUE) to enable this feature without requiring a Tableau Server restart. As of 9.3.\nManaged by Configuration.Features:  FlagStaleContent");

                entity.Property(e => e.DataservesEnabled).HasDefaultValueSql("0").HasComment("Indicates whether DataServe is enabled for the site.\nManaged by Configuration.Features:  DataservesEnabled");

                entity.Property(e => e.ErrorCount).HasDefaultValueSql("0").HasComment("Allows user to set an error count threshold, such that if the number of jobs which error (fail) exceed the errorCount for a 7 day rolling window, a warning will be shown in Tableau Server UI to warn admins that the outcome of their extract refresh jobs needs attention. Users can continue to set this threshold using tabcmd or the Tableau Server REST API.");

                // Same effect: inserting with the CLR default stores 1, not 0.
                entity.Property(e => e.FlowsEnabled).HasDefaultValueSql("1").HasComment("Indicates whether Tableau Prep flows are enabled for the site.\nManaged by Configuration.Features: FlowsEnabled");

                entity.Property(e => e.IgnoreDisabledJobs).HasDefaultValueSql("0").HasComment("When set to 1, this will exclude jobs for all disabled extracts when calculating the health metrics that are used on the Jobs Health page and by health alerts. Default value is 0 (disabled/False)");

                entity.Property(e => e.Locked).HasComment("Sites can be locked so that no non-admin user can view user-generated content or log in to the site. This is for internal Tableau usage only.");

                entity.Property(e => e.LogsExportDestination).HasMaxLength(2048).HasComment("If LogsExportMode = 2, then this field will contain the destination path to which Backgrounder should export old event logs to a CSV file format");

                entity.Property(e => e.LogsExportMode).HasDefaultValueSql("0").HasComment("If set to 2, Backgrounder will export old event logs before discarding them from the database. This is helpful for customers who need all event logs but don't want the event table to get bloated.");

                // The store default of 0 equals the numeric CLR default, so leaving the property
                // unset and setting 0 give the same row.
                entity.Property(e => e.LuidParentId).HasDefaultValueSql("0").HasComment("The blessed site with the same (wire) luid as this one");

                // The default of 5242880 is 5 × 1024 × 1024, i.e. 5 MiB. An insert with 0 stores
                // 5242880.
                entity.Property(e => e.MaxLogSize).HasDefaultValueSql("5242880").HasComment("If LogsExportMode = 2, then this field will allow users to set the max log size. This is not currently excessible or used for anything other than the export_logs module.");

                // An insert with the property at 0 stores 107, not 0.
                entity.Property(e => e.MetricsContentTypes).HasDefaultValueSql("107").HasComment("The view types that will be cataloged for statistics.");

                // 65535 is 0xFFFF, all sixteen low bits set. An insert with 0 stores 65535.
                entity.Property(e => e.MetricsEventTypes).HasDefaultValueSql("65535").HasComment("The event types that will be saved by the metrics system.");

                // An insert with 0 stores 4.
                entity.Property(e => e.MetricsLevel).HasDefaultValueSql("4").HasComment("The granularity level to collect stats.");

                // An insert with 0 stores 365.
                entity.Property(e => e.MetricsRetentionDays).HasDefaultValueSql("365").HasComment("Defines how long stats will be kept in seconds.");

                entity.Property(e => e.ProjectRootId).HasComment("The id of the pseudo \"Projects\" root virtual project for this site. NULL means that the site hasn't been initialized properly.");

                // The store default is TRUE, so saving a new site with this at false, the CLR
                // default, stores true.
                entity.Property(e => e.ProtectedExtractKeyRollingEnabled).HasDefaultValueSql("TRUE");

                entity.Property(e => e.PublicUrl).HasMaxLength(1024);

                entity.Property(e => e.Sandbox).HasComment("Determines whether site is a sandbox (a site not available by default to the Tableau Site.");

                entity.Property(e => e.SandboxType).HasDefaultValueSql("0").HasComment("Indicates the type of sandbox site:\n 0  % This flag can be reset by setting tsite.sandbox to false.\n 1  % Nightly sandbox site, which gets reset every night.\n 2  % Trial site, which has to be reset via kit.\n 3  % Nightly sandbox site, which stays exactly as is across nightlies (and is synced with another site on server).");

                entity.Property(e => e.SiteMajorVersion).HasComment("For sites created with 10.0 or later, this contains the major db version in effect at the time it was created.\nMajor version is proscribed in db_version.h. Major versions prevTsm and up do not support 10.0 or later.");

                entity.Property(e => e.SiteMinorVersion).HasComment("For sites created with 10.0 or later, this contains the minor db version in effect at the time it was created.\nMinor version tracks incremental database update versions on the same major version. They also are specified in db_version.h");

                entity.Property(e => e.StateDetails).HasComment("Detailed description about a sites state.");

                // As with the flag above, inserting false stores true.
                entity.Property(e => e.SubscriptionEmailsEnabled).HasDefaultValueSql("true").HasComment("Determines if subscriptions are disabled in the site");

                entity.Property(e => e.TokenVersion).HasDefaultValueSql("0");

                entity.Property(e => e.UpdatedAt).HasComment("The timestamp indicating when the site was last updated.");

                // The store default is -1, so an insert with 0 stores -1. A limit of 0 cannot be
                // written on insert alone.
                entity.Property(e => e.WorkbookAsyncRowLimitOverride).HasDefaultValueSql("-1").HasComment("Indicates what query row limit should be used when splitting a synchronous query that refuses for size into a set of async queries that can complete within the timeout limit.  -1 (the default) means to use the site's default value.");

                // An insert with 0 stores -1, the "no override" value.
                entity.Property(e => e.WorkbookRowLimitOverride).HasDefaultValueSql("-1").HasComment("Indicates what query size to use instead of the site's configured default when executing queries against data sources in workbook views. Clients should split very large queries into several smaller queries. An incomplete workbook view resulting from refusing a query for size should result in an 'Incomplete Workbook' error message. -1 is no override i.e. use the site default.");

                // An insert with 0 stores -1, the "no override" value.
                entity.Property(e => e.WorkbookTimeoutOverride).HasDefaultValueSql("-1").HasComment("Indicates what query timeout value to use instead of the site's configured default when executing queries against data sources in workbook views. A very short timeout value such as 100 milliseconds (0.1s) is very likely to result in an 'Incomplete Workbook' result. A longer timeout like 300 seconds can result in users waiting for long periods of time requiring manual cancellation of pages. 45-90 seconds is a reasonable choice. -1 is no override i.e. use the site default.");
            });

            modelBuilder.Entity<SystemUser>(entity =>
            {
                entity.Property(e => e.Auth).HasMaxLength(64).HasComment("Identifies the EXTERNAL authentication method this user's credentials will be checked against. Not used for usrs for whom we know the credentials.\nThis is a no-longer-used column and will be removed in the future\n");

                entity.Property(e => e.FriendlyName).HasComment("Non-unique human-readable name, exposed in the UI.");

                entity.Property(e => e.Locked).HasComment("Unused column in tableau code.");

                entity.Property(e => e.Luid).HasComment("Uniquely identifies the user entity. User LUID is 32-character, dash-separated UUID of the user. This is the key used in the API to identify a user. ");
            });

            modelBuilder.Entity<Task>(entity =>
            {
                entity.Property(e => e.ObjectType).HasComment("datasourceExtractRefresh | workbookExtractRefresh | workbookWithDataSourceExtractRefresh | importProfilesFromJson");

                entity.Property(e => e.TaskId).HasComment("The task's external ID. At present, Backgrounder jobs pull in schedules that do not have external IDs, and we generate them at that time.");

                entity.Property(e => e.TaskType).HasComment("extractRefresh | bridgeExtractRefresh");
            });

            modelBuilder.Entity<User>(entity =>
            {
                entity.Property(e => e.AuthSetting).HasComment("Determines what authentication system will be used for all user-to-server interactions.");
                entity.Property(e => e.AuthUserId).HasComment("User name used in conjunction with authentication code for external authentication systems. NULL if no external auth system is in use.\nMigrated from tsystem_users in 10.0, corresponds to 10.0's tuser_external_auth_user_id (and 9.3's legacy_external_auth_user_id column)");
                entity.Property(e => e.CurrentSheet).HasComment("The workbook and the sheet the user was last seen viewing. If the user has not been seen on the site this will be empty.");
                entity.Property(e => e.DomainNickname).HasMaxLength(256).HasComment("Points to a domain nickname (a denormalization, as it can be inferred from site_id. It's included to reduce the need for joins)");
                entity.Property(e => e.ExternalAuthUserId).HasComment("(10.0+) The ID used to uniquely identify a user in the external auth system. This is needed to support 'user peristance' detection of users as they move between back-ends.");
                entity.Property(e => e.FriendlyName).HasComment("Provides a human-readable name for user entity.");
                entity.Property(e => e.Luid).HasComment("Uniquely identifies the user entity. User LUID is 32-character, dash-separated UUID of the user. This is the key used in the API to identify a user.");
                entity.Property(e => e.LuidLowTime).HasComment("Used as a tie-breaker when syncing luid_parent_id users during extraction. Sites created prior to 9.3 have a blank value stored in this column");
                entity.Property(e => e.ScramUpgrade).HasComment("True if we've tried upgrading this user to SCRAM at least once and failed.  This prevents us from repeatedly trying to upgrade a user");
                // The default is raw SQL text inserted into the column definition as written. It
                // is not a quoted string literal. A user inserted with no site role set has the
                // column left out of the INSERT.
                entity.Property(e => e.SiteRole).HasDefaultValueSql("Viewer").HasComment("The site role held by the user account. It is used by the user to determine what content is accessible.");
            });

            modelBuilder.Entity<View>(entity =>
            {
                entity.Property(e => e.AssociatedWorkbookIds).HasMaxLength(1024).HasComment("A list of other workbooks that this view is dependent on and may break if those workbooks are deleted or moved.");
                // As with SiteRole, the default is raw SQL text rather than a quoted literal. It
                // applies whenever the property is unset on insert.
                entity.Property(e => e.ContentType).HasDefaultValueSql("Workbook").HasComment("Use is being considered for deprecation. Refers not to the view but rather to view content - but currently only Workbook is supported.");
                entity.Property(e => e.IsAutoMobile).HasComment("Indicates if this view should be mobile optimized based on the WurflQuery.ProductID variable");
                entity.Property(e => e.Luid).HasComment("Using as the natural key for this entity. View LUID is not a 27-character, dash-separated UUID of the view. This is the key used in the API to identify a view.");
                entity.Property(e => e.Owner).HasComment("Editable; this is the 'assumed' owner of the view. Many flows call the 'findOwner' algorithm to determine owner after the fact (in cases where 0 was indicated).");
                // Pins the column name to "URL". Npgsql quotes identifiers, so the upper-case name
                // is matched exactly.
                entity.Property(e => e.URL).HasColumnName("URL");
                entity.Property(e => e.UpdatedAt).HasComment("The timestamp indicating when the view was last updated.");
                entity.Property(e => e.WorkbookUrl).HasMaxLength(1024).HasComment("Encoded parts of URL that are not reflected in sheet_id. Supports only URL parameters ?:iid and #/sheets/sheetname");

            });

            modelBuilder.Entity<Workbook>(entity =>
            {
                entity.Property(e => e.CreatedAt).HasComment("The timestamp indicating when the site was created on this server.");

                // An insert with 0 stores -1, since 0 is the numeric CLR default and the store
                // default is -1.
                entity.Property(e => e.EncryptExtracts).HasDefaultValueSql("-1");

                entity.Property(e => e.Luid).HasComment("Uniquely identifies the workbook entity.Workbook LUID is a 36-character, dash-separated UUID of the workbook. This is the key used in the API to identify a workbook.");

                entity.Property(e => e.NameDecryptionFailed).HasComment("This column exists to mark the workbooks that we fail to deal with name decryption.  It is only used by the name encryption migration code to notice bad workbooks for deletion.");

                entity.Property(e => e.Owner).HasComment("Unless indicated as null, every workbook must be assigned an owner. The assumption is that the owner has the highest permissions.");

                entity.Property(e => e.ProtectedExtractKeyTime).HasComment("The last time a workbook's extract key encryption was extended to other Tableau Server worker nodes.");

                entity.Property(e => e.ReportDataServerRefreshTimeout).HasComment("How long the export process should wait for live connections to restore when generating views of this workbook.");

                entity.Property(e => e.ShowTabs).HasComment("Determines whether the Tabs UI is used in the workbook, allowing the workbook to be spliter sheets or kept in one long page,");

                entity.Property(e => e.SizeSensitiveDashboard).HasComment("Indicates that the dashboard has a dynamic layout associated with it, and that it should be rendered using a different aspect ratio.");

                entity.Property(e => e.Template).HasComment("Specifies whether the workbook is a template for use by other workbooks.");

                entity.Property(e => e.UpdatedAt).HasComment("The timestamp indicating when the site was last updated.");
            });

            // The sequences below live in the "recommendations" schema. Only the two sequences
            // without a schema argument fall back to the default schema.
            modelBuilder.HasSequence("connection_fields_id_seq", "recommendations");

            modelBuilder.HasSequence("connection_tables_id_seq", "recommendations");

            modelBuilder.HasSequence("connections_id_seq", "recommendations");

            modelBuilder.HasSequence("datasources_id_seq", "recommendations");

            modelBuilder.HasSequence("fields_id_seq", "recommendations");

            modelBuilder.HasSequence("join_expressions_id_seq", "recommendations");

            modelBuilder.HasSequence("joins_id_seq", "recommendations");

            modelBuilder.HasSequence("ml_association_rules_id_seq", "recommendations");

            modelBuilder.HasSequence("ml_factorization_models_id_seq", "recommendations");

            modelBuilder.HasSequence("ml_last_trained_id_seq", "recommendations");

            modelBuilder.HasSequence("ml_related_view_predictions_id_seq", "recommendations");

            modelBuilder.HasSequence("ml_viz_recommendations_models_id_seq", "recommendations");

            // Cyclic: when the sequence reaches its maximum it wraps back to its minimum instead
            // of raising an error. That means generated values can repeat.
            modelBuilder.HasSequence("nlp_lenses_name_unique_sequence").IsCyclic();

            // The upper-case name is kept exactly, because Npgsql quotes it, so raw SQL must also
            // quote it. The sequence starts counting from 0, and it wraps around at its maximum
            // just like the cyclic sequence above.
            modelBuilder.HasSequence("QUERY_POLICY_ID_SEQ").HasMin(0).IsCyclic();

            modelBuilder.HasSequence("views_json_id_seq", "recommendations");

            modelBuilder.HasSequence("workbooks_id_seq", "recommendations");

            modelBuilder.HasSequence("worksheets_field_id_seq", "recommendations");

            modelBuilder.HasSequence("worksheets_id_seq", "recommendations");
        }
    }
}
