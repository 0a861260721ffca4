using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4;

#nullable disable

/// <summary>
/// EF Core model of the repository tables and views this tool reads and writes. Nullable reference
/// checks are off for this file, so nullability comes from the entity classes and the database, not
/// from compiler warnings.
/// </summary>
internal class TableauDbContext : DbContext
{
    /// <summary>
    /// This constructor passes no options, so no provider or connection string is set here; one has
    /// to be configured some other way before the context is used.
    /// </summary>
    public TableauDbContext()
    {
    }

    /// <summary>
    /// This overload takes the non-generic options type, so options built for another context type
    /// can also be passed in.
    /// </summary>
    public TableauDbContext(DbContextOptions options)
        : base(options)
    {
    }

    public TableauDbContext(DbContextOptions<TableauDbContext> options)
        : base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // These enum types and the extension are only recorded in the model. They affect
        // migrations or EnsureCreated, not queries. PostgreSQL orders enum values by their
        // declared position, so reordering the labels changes how values compare and sort.
        modelBuilder
            .HasPostgresEnum("exportable_repository_object_type", new[] { "workbook_with_extracts", "workbook_without_extracts", "datasource_with_extracts", "datasource_without_extracts", "as_is" })
            .HasPostgresEnum("exportable_tables_columns_transformation_type", new[] { "ReEncrypt" })
            .HasPostgresExtension("uuid-ossp");

        modelBuilder.Entity<BackgroundJob>(entity =>
        {
            // Rows have no key, so EF does not track them: they can be queried, but SaveChanges
            // cannot insert, update or delete them.
            entity.HasNoKey();

            // This maps to a view in the hyper_api schema rather than public. Migrations do not
            // create views, so the view must already exist in the database.
            entity.ToView("background_jobs", "hyper_api");

            entity.Property(e => e.BackgroundJobClass).HasColumnName("background_job_class");
            entity.Property(e => e.BackgroundJobName).HasColumnName("background_job_name");
            entity.Property(e => e.BackgroundJobSubtype).HasColumnName("background_job_subtype");
            entity.Property(e => e.BackoffDelaySeconds).HasColumnName("backoff_delay_seconds");
            entity.Property(e => e.BlockingNextStart).HasColumnName("blocking_next_start");
            entity.Property(e => e.HostOnce).HasColumnName("host_once");
            entity.Property(e => e.Id).HasColumnName("id");
            entity.Property(e => e.Important).HasColumnName("important");
            entity.Property(e => e.ItemExpirationDays).HasColumnName("item_expiration_days");
            entity.Property(e => e.JobName).HasColumnName("job_name");
            entity.Property(e => e.JobPriority).HasColumnName("job_priority");
            entity.Property(e => e.JobPriorityPercentile).HasColumnName("job_priority_percentile");
            entity.Property(e => e.JsonArgs).HasColumnName("json_args");
            entity.Property(e => e.ListenerClasses).HasColumnName("listener_classes");
            entity.Property(e => e.LuigiErrorRecipients).HasColumnName("luigi_error_recipients");
            entity.Property(e => e.MaxRuns).HasColumnName("max_runs");
            entity.Property(e => e.MaxRunsPerUidClass).HasColumnName("max_runs_per_uid_class");
            // Precision 6 keeps fractional seconds to the microsecond, the finest PostgreSQL
            // stores for time and interval values.
            entity.Property(e => e.MaxTimeout)
                .HasPrecision(6)
                .HasColumnName("max_timeout");
            entity.Property(e => e.MinimumCollectionIntervalSeconds).HasColumnName("minimum_collection_interval_seconds");
            entity.Property(e => e.MinimumInterval)
                .HasPrecision(6)
                .HasColumnName("minimum_interval");
            entity.Property(e => e.NonFilesystemJobTraceRecipients).HasColumnName("non_filesystem_job_trace_recipients");
            entity.Property(e => e.NotifyAdminsOnJobRetry).HasColumnName("notify_admins_on_job_retry");
            entity.Property(e => e.Organizational).HasColumnName("organizational");
            entity.Property(e => e.OsFamily).HasColumnName("os_family");
            entity.Property(e => e.Persistent).HasColumnName("persistent");
            entity.Property(e => e.RetryPipelineCategory).HasColumnName("retry_pipeline_category");
            entity.Property(e => e.RetryPipelinePriority).HasColumnName("retry_pipeline_priority");
            entity.Property(e => e.RunImmediately).HasColumnName("run_immediately");
            entity.Property(e => e.RunOnHostTypes).HasColumnName("run_on_host_types");
            entity.Property(e => e.Schedules).HasColumnName("schedules");
            entity.Property(e => e.StartTime)
                .HasPrecision(6)
                .HasColumnName("start_time");
            entity.Property(e => e.TempTableLen).HasColumnName("temp_table_len");
            entity.Property(e => e.TimeWindow).HasColumnName("time_window");
            entity.Property(e => e.UidPriority).HasColumnName("uid_priority");
            entity.Property(e => e.UidPriorityPercentile).HasColumnName("uid_priority_percentile");
            entity.Property(e => e.WorkerCpuNum).HasColumnName("worker_cpu_num");
        });

        modelBuilder.Entity<Container>(entity =>
        {
            entity.ToTable("containers", "public");

            entity.HasIndex(e => e.ReferenceId, "container_reference_id_idx");

            // Deleting a site also removes its containers, and through them their contents. EF
            // cascades this for tracked entities as well as in the database.
            entity.HasOne(d => d.Site)
                .WithMany(p => p.Containers)
                .HasForeignKey(d => d.SiteId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("containers_site_id_fk");
        });

        modelBuilder.Entity<ContainerContent>(entity =>
        {
            entity.ToTable("container_contents", "public");

            entity.HasIndex(e => e.ReferenceId, "container_content_reference_id_idx");

            entity.HasOne(d => d.Container)
                .WithMany(p => p.ContainerContents)
                .HasForeignKey(d => d.ContainerId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("container_content_container_id_fk");
        });

        modelBuilder.Entity<Datasource>(entity =>
        {
            entity.ToTable("datasources", "public");

            entity.HasIndex(e => e.ExtractCreatorUserId, "ds_extract_creator_id");

            entity.HasIndex(e => e.LastPublishRequestId, "ds_last_publish_request_id");

            entity.HasIndex(e => e.LastRefreshRequestId, "ds_last_refresh_request_id");

            entity.HasIndex(e => e.OwnerId, "idx_66416_ds_owner_id");

            entity.HasIndex(e => e.Content, "idx_66527_ds_content_idx");

            // The column order matters: the index helps lookups that filter by DatabaseName first,
            // with or without TableName.
            entity.HasIndex(e => new { e.DatabaseName, e.TableName }, "idx_66527_ds_db_tbl_idx");

            entity.HasIndex(e => e.FavoritesTotal, "idx_66527_ds_favorites_total_idx");

            entity.HasIndex(e => e.ProjectId, "idx_66527_ds_project_id");

            entity.HasIndex(e => e.ReferenceId, "idx_66527_ds_reference_id_idx");

            entity.HasIndex(e => e.Repository, "idx_66527_ds_repository_idx");

            entity.HasIndex(e => e.Repository, "idx_66527_ds_repository_key_idx");

            entity.HasIndex(e => e.SiteId, "idx_66527_ds_repository_site_id_idx");

            entity.HasIndex(e => new { e.UniqueId, e.RepositoryUrl }, "idx_66527_ds_repository_unique_id_idx");

            entity.HasIndex(e => new { e.Repository, e.RepositoryUrl }, "idx_66527_ds_repository_url_idx");

            entity.HasIndex(e => e.Repository, "idx_66527_ds_runs_by_day_runs_since_last_idx");

            // Every relationship below cascades. Deleting the referenced content, user, request or
            // project removes the data source, and with it its extracts.
            entity.HasOne(d => d.Content)
                .WithMany(p => p.Datasources)
                .HasForeignKey(d => d.ContentId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("fk_ds_content_id");

            // This and the Owner relationship both point at users, each with its own foreign key
            // and constraint. Deleting either user removes the data source.
            entity.HasOne(d => d.ExtractCreatorUser)
                .WithMany(p => p.Datasources)
                .HasForeignKey(d => d.ExtractCreatorUserId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("fk_ds_extract_creator_id");

            entity.HasOne(d => d.LastPublishRequest)
                .WithMany(p => p.Datasources)
                .HasForeignKey(d => d.LastPublishRequestId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("fk_ds_last_publish_request_id");

            entity.HasOne(d => d.LastRefreshRequest)
                .WithMany(p => p.Datasources)
                .HasForeignKey(d => d.LastRefreshRequestId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("fk_ds_last_refresh_request_id");

            entity.HasOne(d => d.Owner)
                .WithMany(p => p.Datasources)
                .HasForeignKey(d => d.OwnerId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("fk_ds_owner_id");

            entity.HasOne(d => d.Project)
                .WithMany(p => p.Datasources)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("fk_ds_project_id");
        });

        modelBuilder.Entity<Domain>(entity =>
        {
            entity.ToTable("domains", "public");

            entity.HasIndex(e => new { e.Name, e.Nickname }, "domains_name_nickname");
        });

        modelBuilder.Entity<Extract>(entity =>
        {
            entity.ToTable("extracts", "public");

            entity.HasIndex(e => e.DatasourceId, "idx_66559_ext_datasource_id_idx");

            entity.HasIndex(e => e.Id, "idx_66559_ext_extract_id_idx");

            entity.HasIndex(e => e.WorkbookId, "idx_66559_ext_workbook_id_idx");

            // An extract can reference a data source, a workbook or both. Deleting either one
            // removes the extract.
            entity.HasOne(d => d.Datasource)
                .WithMany(p => p.Extracts)
                .HasForeignKey(d => d.DatasourceId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("fk_ext_datasource_id");

            entity.HasOne(d => d.Workbook)
                .WithMany(p => p.Extracts)
                .HasForeignKey(d => d.WorkbookId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("fk_ext_workbook_id");
        });

        modelBuilder.Entity<HistSchedule>(entity =>
        {
            entity.ToTable("hist_schedules", "public");

            // A fixed-length column is a padded character type, so stored names take the full
            // declared length.
            entity.Property(e => e.Name).IsFixedLength();
        });

        modelBuilder.Entity<HistTask>(entity =>
        {
            entity.ToTable("hist_tasks", "public");

            entity.HasIndex(e => e.WindowStart, "hist_tasks_window_start_idx");

            entity.Property(e => e.Name).IsFixedLength();
        });

        modelBuilder.Entity<HistoricalEvent>(entity =>
        {
            entity.ToTable("historical_events", "public");

            // Event type comes first, so queries for one type over a range of StartAt can use this
            // index.
            entity.HasIndex(e => new { e.HistoricalEventType, e.StartAt }, "historical_events_idx");

            entity.HasIndex(e => e.ReferenceId, "historical_events_reference_idx");

            entity.HasIndex(e => e.UserId, "historical_events_user_id_idx");
        });

        modelBuilder.Entity<Project>(entity =>
        {
            entity.ToTable("projects", "public");

            entity.HasIndex(e => e.ReferenceId, "projects_reference_id_idx");

            entity.HasIndex(e => e.SiteId, "projects_site_id_idx");

            entity.HasOne(d => d.Site)
                .WithMany(p => p.Projects)
                .HasForeignKey(d => d.SiteId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("projects_site_id_fk");
        });

        modelBuilder.Entity<Schedule>(entity =>
        {
            entity.ToTable("schedules", "public");

            entity.HasIndex(e => e.ReferenceId, "schedule_reference_id_idx");

            entity.Property(e => e.IntervalType).IsFixedLength();
            // This default is supplied by the database, so EF leaves the column out of an INSERT
            // when the property holds its CLR default. For a numeric Priority, a value explicitly
            // set to 0 is therefore stored as 50.
            entity.Property(e => e.Priority).HasDefaultValueSql("50");
        });

        modelBuilder.Entity<Site>(entity =>
        {
            entity.ToTable("sites", "public");

            entity.HasIndex(e => e.AllowSubscriptions, "idx_66616_allow_subscriptions_idx");

            entity.HasIndex(e => e.Content, "idx_66616_content_idx");

            entity.HasIndex(e => e.DomainId, "idx_66616_domain_id_idx");

            // A unique index on Id fails any insert that reuses an existing site id.
            entity.HasIndex(e => e.Id, "idx_66616_id_unique").IsUnique();

            // With no arguments, IsDescending makes every column in the index descending.
            // Uniqueness still means two sites cannot share a name.
            entity.HasIndex(e => e.Name, "idx_66616_name_unique_idx")
                .IsUnique()
                .IsDescending();

            entity.HasIndex(e => e.OwnerId, "idx_66616_site_owner_id");

            entity.HasIndex(e => e.ReferenceId, "idx_66616_site_reference_id_idx");

            entity.HasOne(d => d.Content)
                .WithMany(p => p.Sites)
                .HasForeignKey(d => d.ContentId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("sites_content_fk");

            // When a domain is deleted, its sites get the DomainId column default. If that default
            // does not match an existing domain, the foreign key rejects the delete.
            entity.HasOne(d => d.Domain)
                .WithMany(p => p.Sites)
                .HasForeignKey(d => d.DomainId)
                .OnDelete(DeleteBehavior.SetDefault)
                .HasConstraintName("sites_domain_fk");

            entity.HasOne(d => d.Owner)
                .WithMany(p => p.Sites)
                .HasForeignKey(d => d.OwnerId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("sites_owner_fk");
        });

        modelBuilder.Entity<SystemUser>(entity =>
        {
            entity.ToTable("system_users", "public");

            entity.HasIndex(e => e.Attributes2, "system_users_attr2_idx");

            entity.HasIndex(e => e.Attributes3, "system_users_attr3_idx");

            // Domain is the foreign-key column itself, so the navigation needs a different name.
            entity.HasOne(d => d.DomainNavigation)
                .WithMany(p => p.SystemUsers)
                .HasForeignKey(d => d.Domain)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("system_users_domain_fk");
        });

        // This Task is the entity type in this namespace, not the threading type, so code that
        // imports both must qualify the name.
        modelBuilder.Entity<Task>(entity =>
        {
            entity.ToTable("tasks", "public");

            entity.HasIndex(e => e.ReferenceId, "tasks_reference_id_idx");

            // Deleting a schedule removes the tasks attached to it.
            entity.HasOne(d => d.Schedule)
                .WithMany(p => p.Tasks)
                .HasForeignKey(d => d.ScheduleId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("task_schedule_id_fk");

            // No delete behavior is set here, so EF's convention applies. It depends on whether
            // SiteId is nullable: cascade when required, and otherwise the key is cleared only for
            // tracked entities.
            entity.HasOne(d => d.Site)
                .WithMany(p => p.Tasks)
                .HasForeignKey(d => d.SiteId)
                .HasConstraintName("task_site_id_fk");
        });

        modelBuilder.Entity<User>(entity =>
        {
            entity.ToTable("users", "public");

            entity.HasIndex(e => e.Attributes2, "idx_66736_attributes_2_idx");

            entity.HasIndex(e => new { e.Attributes3, e.Id }, "idx_66736_attributes_3_idx");

            entity.HasIndex(e => e.Name, "idx_66736_auth_setting_idx");

            entity.HasIndex(e => e.Content, "idx_66736_content_idx");

            // This allows at most one user per combination of site and domain value.
            entity.HasIndex(e => new { e.SiteId, e.Domain }, "idx_66736_domain_id_site_id_idx")
                .IsUnique();

            entity.HasIndex(e => e.Domain, "idx_66736_domain_idx");

            entity.HasIndex(e => e.Email, "idx_66736_email_idx");

            entity.HasIndex(e => e.FriendlyName, "idx_66736_friendly_name_idx");

            // The unique indexes below reject duplicates of their column combination. For example,
            // two users on the same site with the same Name and Domain cannot both be saved.
            entity.HasIndex(e => e.Id, "idx_66736_id_unique")
                .IsUnique()
                .IsDescending();

            entity.HasIndex(e => new { e.SiteId, e.Id }, "idx_66736_id_users_site_id_unique_idx")
                .IsUnique()
                .IsDescending();

            entity.HasIndex(e => new { e.Luid, e.SiteId }, "idx_66736_luid_site_id_unique_idx")
                .IsUnique()
                .IsDescending();

            entity.HasIndex(e => e.ReferenceId, "idx_66736_reference_id_idx");

            entity.HasIndex(e => new { e.SiteId, e.SystemUserId }, "idx_66736_system_user_id_site_id_unique_idx")
                .IsUnique()
                .IsDescending();

            entity.HasIndex(e => new { e.SiteId, e.Name, e.Domain }, "idx_66736_user_unique_idx")
                .IsUnique()
                .IsDescending();

            // This works the same way: when AuthSetting is left null on insert, the database
            // stores 'SAML'.
            entity.Property(e => e.AuthSetting).HasDefaultValueSql("'SAML'::text");

            entity.HasOne(d => d.Site)
                .WithMany(p => p.Users)
                .HasForeignKey(d => d.SiteId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("users_site_id_fk");

            // Deleting a system user removes that person's user rows on every site. The cascades
            // on owners then remove the content they own.
            entity.HasOne(d => d.SystemUser)
                .WithMany(p => p.Users)
                .HasForeignKey(d => d.SystemUserId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("users_system_user_id_fk");
        });

        modelBuilder.Entity<View>(entity =>
        {
            entity.ToTable("views", "public");

            entity.HasIndex(e => e.ReferenceId, "views_reference_id_idx");

            // Deleting a workbook removes its views.
            entity.HasOne(d => d.Workbook)
                .WithMany(p => p.Views)
                .HasForeignKey(d => d.WorkbookId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("views_workbook_id_fk");
        });

        // The workbook mappings mirror the data source mappings: the same request, owner, project
        // and content links, each cascading on delete.
        modelBuilder.Entity<Workbook>(entity =>
        {
            entity.ToTable("workbooks", "public");

            entity.HasIndex(e => e.Content, "idx_66707_workbook_content_idx");

            entity.HasIndex(e => e.ExtractCreatorUserId, "idx_66707_workbook_extract_creator_id");

            entity.HasIndex(e => e.LastPublishRequestId, "idx_66707_workbook_last_publish_request_id");

            entity.HasIndex(e => e.LastRefreshRequestId, "idx_66707_workbook_last_refresh_request_id");

            entity.HasIndex(e => e.OwnerId, "idx_66707_workbook_owner_id");

            entity.HasIndex(e => e.ProjectId, "idx_66707_workbook_project_id");

            entity.HasIndex(e => e.ReferenceId, "idx_66707_workbook_reference_id_idx");

            entity.HasIndex(e => new { e.Repository, e.RepositoryUrl }, "idx_66707_workbook_repository_url_idx");

            entity.HasIndex(e => e.Revision, "idx_66707_workbook_revision");

            entity.HasOne(d => d.Content)
                .WithMany(p => p.Workbooks)
                .HasForeignKey(d => d.ContentId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("fk_workbook_content_id");

            entity.HasOne(d => d.ExtractCreatorUser)
                .WithMany(p => p.Workbooks)
                .HasForeignKey(d => d.ExtractCreatorUserId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("fk_workbook_extract_creator_id");

            entity.HasOne(d => d.LastPublishRequest)
                .WithMany(p => p.Workbooks)
                .HasForeignKey(d => d.LastPublishRequestId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("fk_workbook_last_publish_request_id");

            entity.HasOne(d => d.LastRefreshRequest)
                .WithMany(p => p.Workbooks)
                .HasForeignKey(d => d.LastRefreshRequestId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("fk_workbook_last_refresh_request_id");

            entity.HasOne(d => d.Owner)
                .WithMany(p => p.Workbooks)
                .HasForeignKey(d => d.OwnerId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("fk_workbook_owner_id");

            entity.HasOne(d => d.Project)
                .WithMany(p => p.Workbooks)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("fk_workbook_project_id");
        });

        // These sequences live in the recommendations schema. They are part of the model only for
        // migrations and explicit next-value calls, and no entity here draws keys from them.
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

        // With no schema given, this sequence goes in the default schema. Cyclic means it wraps to
        // its minimum after reaching the maximum instead of raising an error.
        modelBuilder.HasSequence("nlp_lenses_name_unique_sequence").IsCyclic();

        // The minimum is 0, so after the maximum this sequence restarts at 0. Values are therefore
        // unique only within one cycle.
        modelBuilder.HasSequence("QUERY_POLICY_ID_SEQ").HasMin(0L).IsCyclic();

        modelBuilder.HasSequence("views_json_id_seq", "recommendations");

        modelBuilder.HasSequence("workbooks_id_seq", "recommendations");

        modelBuilder.HasSequence("worksheets_field_id_seq", "recommendations");

        modelBuilder.HasSequence("worksheets_id_seq", "recommendations");
    }
}
