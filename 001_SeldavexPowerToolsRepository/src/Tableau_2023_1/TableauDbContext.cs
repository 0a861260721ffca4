using Seldavex.PowerTools.Repository.Tableau_2023_1.Models;
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    /// <summary>
    /// Tables with no schema argument resolve to the connection's default schema. Container tables
    /// and most id sequences are pinned to the recommendations schema.
    /// </summary>
    internal class TableauDbContext : DbContext
    {
        /// <summary>
        /// The parameterless constructor leaves options unset, so a context built this way has no
        /// provider until OnConfiguring supplies one.
        /// </summary>
        public TableauDbContext()
        {
        }

        /// <summary>
        /// Taking non-generic DbContextOptions lets a caller pass options built for another context
        /// type.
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
        /// Maps CLR entities onto the existing repository schema. Every table, column, index and
        /// constraint name here must match the live database exactly, or queries fail at runtime.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // These enum types and extensions are declared only so the model mirrors the database.
            // The enum labels are case-sensitive strings, so 'ReEncrypt' must keep its casing.
            modelBuilder
                .HasPostgresEnum("exportable_repository_object_type", new[] { "workbook_with_extracts", "workbook_without_extracts", "datasource_with_extracts", "datasource_without_extracts", "as_is" })
                .HasPostgresEnum("exportable_tables_columns_transformation_type", new[] { "ReEncrypt" })
                .HasPostgresExtension("unaccent")
                .HasPostgresExtension("uuid-ossp");

            modelBuilder.Entity<BackgroundJob>(entity =>
            {
                entity.ToTable("background_jobs");

                entity.HasIndex(e => new { e.Finish, e.Priority, e.Started }, "background_jobs_idx");

                entity.Property(e => e.Created).HasColumnName("created");

                entity.Property(e => e.Notes).HasColumnName("notes");

                entity.Property(e => e.Priority).HasColumnName("priority");

                // Required, with a database default of an empty JSON object. A row inserted
                // without a value gets '{}' rather than null.
                entity.Property(e => e.ProgressMetadata)
                    .HasColumnName("progress_metadata")
                    .IsRequired()
                    .HasDefaultValueSql("'{}'::jsonb");

                // The column holds at most 20 characters, and longer status strings are rejected
                // on save.
                entity.Property(e => e.Status)
                    .HasColumnName("status")
                    .HasMaxLength(20);

                entity.Property(e => e.StatusMessage).HasColumnName("status_message");

                entity.Property(e => e.Subtitle).HasColumnName("subtitle");

                entity.Property(e => e.Type).HasColumnName("type");
            });

            modelBuilder.Entity<Container>(entity =>
            {
                entity.ToTable("containers", "recommendations");

                entity.HasIndex(e => new { e.ParentId, e.Name, e.SiteId }, "containers_idx")
                    .IsUnique();

                // Containers nest through ParentId, and InverseParent holds the children. The
                // unique (ParentId, Name, SiteId) index stops two siblings on the same site
                // sharing a name.
                entity.HasOne(d => d.Parent)
                    .WithMany(p => p.InverseParent)
                    .HasForeignKey(d => d.ParentId)
                    .HasConstraintName("containers_parent_id_fkey");

                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Containers)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("containers_site_id_fkey");
            });

            modelBuilder.Entity<ContainerContent>(entity =>
            {
                entity.ToTable("container_content", "recommendations");

                // The unique index covers (ContainerId, ContentId, ContentType). The same id can
                // sit in one container once as a workbook and once as a datasource without a
                // clash.
                entity.HasIndex(e => new { e.ContainerId, e.ContentId, e.ContentType }, "container_content_idx")
                    .IsUnique();

                entity.HasIndex(e => new { e.ContentId, e.ContentType }, "container_contents_idx");

                // Rows inserted without a ContentType get 'workbook' from the database default.
                entity.Property(e => e.ContentType).HasDefaultValueSql("'workbook'::text");

                // Deleting a container removes its content rows by cascade. The links to
                // datasources and workbooks declare no delete behavior, so EF's default for their
                // nullability applies.
                entity.HasOne(d => d.Container)
                    .WithMany(p => p.ContainerContents)
                    .HasForeignKey(d => d.ContainerId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("container_content_container_id_fkey");

                // Datasource and Workbook both use ContentId as their foreign key, so one
                // ContentId value points at both tables. ContentType says which of the two the row
                // really means, and queries that follow either navigation should filter on it.
                entity.HasOne(d => d.Datasource)
                    .WithMany(p => p.ContainerContents)
                    .HasForeignKey(d => d.ContentId)
                    .HasConstraintName("container_content_content_id_fkey_datasource");

                entity.HasOne(d => d.Workbook)
                    .WithMany(p => p.ContainerContents)
                    .HasForeignKey(d => d.ContentId)
                    .HasConstraintName("container_content_content_id_fkey_workbook");
            });

            modelBuilder.Entity<Datasource>(entity =>
            {
                entity.ToTable("datasources");

                entity.HasIndex(e => new { e.Id, e.SiteId }, "datasource_info");

                entity.HasIndex(e => e.Luid, "datasource_luid_idx");

                entity.HasIndex(e => e.TotalViewCount, "datasource_popularity");

                entity.HasIndex(e => e.ProjectId, "datasources_project_id_idx");

                entity.HasIndex(e => new { e.SiteId, e.Id }, "datasources_site_id_id_idx");

                // Luid is the value to look rows up by. LuidInt maps to the luid column but is
                // marked deprecated, and the integer id is old_luid.
                entity.HasIndex(e => new { e.SiteId, e.LuidInt }, "datasources_site_luid_idx");

                entity.HasIndex(e => e.SiteId, "datasources_site_luid_null_idx");

                // Two indexes cover UniqueKey. Only datasources_unique_key_idx enforces
                // uniqueness, and the other speeds lookups only.
                entity.HasIndex(e => e.UniqueKey, "datasources_unique_key_id");

                entity.HasIndex(e => e.UniqueKey, "datasources_unique_key_idx")
                    .IsUnique();

                entity.Property(e => e.Id).HasColumnName("id");

                entity.Property(e => e.BackupBridgeInfo).HasColumnName("backup_bridge_info");

                entity.Property(e => e.Certifier)
                    .HasColumnName("certifier")
                    .HasComment("User ID of the person that certified the data source");

                entity.Property(e => e.CertifierDisplayName).HasColumnName("certifier_display_name");

                entity.Property(e => e.CertifierObjectId).HasColumnName("certifier_object_id");

                entity.Property(e => e.CertifierObjectType).HasColumnName("certifier_object_type");

                entity.Property(e => e.CertifierReason).HasColumnName("certifier_reason");

                // ComputedUniqueKey is required but has no default here, so every insert must set
                // it.
                entity.Property(e => e.ComputedUniqueKey)
                    .IsRequired()
                    .HasColumnName("computed_unique_key");

                // Both modification sequence numbers are stored as bigint and need a 64-bit CLR
                // type to avoid overflow.
                entity.Property(e => e.ConnectionModificationSequenceNumber)
                    .HasColumnName("connection_mod_seq_num")
                    .HasColumnType("bigint");

                entity.Property(e => e.ConnectionTopologyModificationSequenceNumber)
                    .HasColumnName("connection_topology_mod_seq_num")
                    .HasColumnType("bigint");

                entity.Property(e => e.ContainsAnyAuthoredWorkbooks)
                    .HasColumnName("contains_any_authored_workbooks")
                    .HasDefaultValue(false);

                entity.Property(e => e.ContainsAnyWorkbooks)
                    .HasColumnName("contains_any_workbooks")
                    .HasDefaultValue(false);

                // LOCALTIMESTAMP takes its value from the server session's time zone, not UTC.
                // Compare it with UTC-based columns, such as views.last_imported, with care.
                entity.Property(e => e.CreatedAt)
                    .HasColumnName("created_at")
                    .HasDefaultValueSql("LOCALTIMESTAMP");

                entity.Property(e => e.DisableMetrics).HasColumnName("disable_metrics");

                entity.Property(e => e.ExtractUpdatedAt).HasColumnName("extract_updated_at");

                entity.Property(e => e.HasExtract).HasColumnName("has_extract");

                entity.Property(e => e.IsCertified)
                    .HasColumnName("is_certified")
                    .HasComment("Whether the data source is certified");

                entity.Property(e => e.IsContentPermissionLocked)
                    .HasColumnName("is_content_permission_locked")
                    .HasDefaultValue(false);

                entity.Property(e => e.IsHierarchical).HasColumnName("is_hierarchical");

                entity.Property(e => e.IsPublished)
                    .HasColumnName("is_published")
                    .HasDefaultValue(false);

                entity.Property(e => e.IsVerificationRequired).HasColumnName("is_verification_required");

                entity.Property(e => e.IsVerified).HasColumnName("is_verified");

                entity.Property(e => e.LastUserQueryUpdatedAt).HasColumnName("last_user_query_updated_at");

                entity.Property(e => e.LastUserRefreshUpdatedAt).HasColumnName("last_user_refresh_updated_at");

                entity.Property(e => e.LuidInt)
                    .HasColumnName("luid")
                    .HasComment("deprecated: use LUID instead");

                entity.Property(e => e.Name).HasColumnName("name");

                entity.Property(e => e.OldLuid)
                    .HasColumnName("old_luid")
                    .HasComment("deprecated: use LUID instead");

                entity.Property(e => e.OwnerId).HasColumnName("owner_id");

                entity.Property(e => e.ParentProjectId).HasColumnName("parent_project_id");

                entity.Property(e => e.ParentWorkbookId).HasColumnName("parent_workbook_id");

                entity.Property(e => e.ProjectId).HasColumnName("project_id");

                // Defaults of 0.00 and 0 apply only when an insert leaves these columns out.
                entity.Property(e => e.RecencyScore)
                    .HasColumnName("recency_score")
                    .HasDefaultValueSql("0.00");

                entity.Property(e => e.ResourceStorageFolder).HasColumnName("resource_storage_folder");

                entity.Property(e => e.ScoreTotalScoreRefreshedAt).HasColumnName("score_total_score_refreshed_at");

                entity.Property(e => e.Site).HasColumnName("site");

                entity.Property(e => e.SiteId).HasColumnName("site_id");

                entity.Property(e => e.Size)
                    .HasColumnName("size")
                    .HasDefaultValueSql("0");

                entity.Property(e => e.StorageId)
                    .HasColumnName("storage_id")
                    .HasComment("deprecated: do not use");

                entity.Property(e => e.Subtitle).HasColumnName("subtitle");

                entity.Property(e => e.TotalViewCount)
                    .HasColumnName("total_view_count")
                    .HasDefaultValueSql("0");

                entity.Property(e => e.TotalViewCountRefreshedAt).HasColumnName("total_view_count_refreshed_at");

                entity.Property(e => e.UpdatedAt).HasColumnName("updated_at");

                entity.Property(e => e.UseRemoteQueryAgent)
                    .HasColumnName("use_remote_query_agent")
                    .HasDefaultValue(false);

                // Restrict on owner and site: the database refuses to delete a user or site while
                // datasources still reference it. Remove or reassign the datasources first.
                entity.HasOne(d => d.Owner)
                    .WithMany(p => p.Datasources)
                    .HasForeignKey(d => d.OwnerId)
                    .OnDelete(DeleteBehavior.Restrict)
                    .HasConstraintName("datasources_owner_id_fkey");

                entity.HasOne(d => d.ParentProject)
                    .WithMany(p => p.InverseParentProject)
                    .HasForeignKey(d => d.ParentProjectId)
                    .HasConstraintName("datasources_parent_project_id_fkey");

                // A datasource can be embedded under a workbook through ParentWorkbookId, and
                // InverseParentWorkbook lists them.
                entity.HasOne(d => d.ParentWorkbook)
                    .WithMany(p => p.InverseParentWorkbook)
                    .HasForeignKey(d => d.ParentWorkbookId)
                    .HasConstraintName("datasources_parent_workbook_id_fkey");

                entity.HasOne(d => d.Project)
                    .WithMany(p => p.Datasources)
                    .HasForeignKey(d => d.ProjectId)
                    .HasConstraintName("datasources_project_id_fkey");

                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Datasources)
                    .HasForeignKey(d => d.SiteId)
                    .OnDelete(DeleteBehavior.Restrict)
                    .HasConstraintName("datasources_site_id_fkey");
            });

            modelBuilder.Entity<Domain>(entity =>
            {
                entity.ToTable("domains");
            });

            modelBuilder.Entity<Extract>(entity =>
            {
                entity.ToTable("extracts");
            });

            modelBuilder.Entity<HistSchedule>(entity =>
            {
                entity.ToTable("hist_schedules");
            });

            modelBuilder.Entity<HistTask>(entity =>
            {
                entity.ToTable("hist_tasks");
            });

            modelBuilder.Entity<HistoricalEvent>(entity =>
            {
                entity.ToTable("historical_events");
            });

            modelBuilder.Entity<Project>(entity =>
            {
                entity.ToTable("projects");

                entity.HasIndex(e => new { e.LuidInt, e.SiteId }, "projects_luid_site_idx");

                // projects_luid_unique_idx and the composite (LuidInt, SiteId) index sit side by
                // side. Uniqueness is global on LuidInt alone, not per site.
                entity.HasIndex(e => e.LuidInt, "projects_luid_unique_idx")
                    .IsUnique();

                entity.HasIndex(e => e.SiteId, "projects_site_id_idx");

                // Luid is capped at 36 non-Unicode characters, which is the length of the
                // hyphenated text form of a UUID.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasMaxLength(36)
                    .IsUnicode(false)
                    .HasComment("The 36 bit Uuid of the project");

                entity.Property(e => e.OldLuid)
                    .HasColumnName("old_luid")
                    .HasComment("deprecated: use LUID instead");

                // Controller is reached through ControllerAuthorizationRecordId, but the
                // constraint is named projects_capability_id_fkey. Refer to it by that name.
                entity.HasOne(d => d.Controller)
                    .WithMany(p => p.Projects)
                    .HasForeignKey(d => d.ControllerAuthorizationRecordId)
                    .HasConstraintName("projects_capability_id_fkey");

                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Projects)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("projects_site_id_fkey");
            });

            modelBuilder.Entity<Schedule>(entity =>
            {
                entity.ToTable("schedules");
            });

            modelBuilder.Entity<Site>(entity =>
            {
                entity.ToTable("sites");

                entity.HasIndex(e => e.LuidInt, "sites_luid_unique_idx")
                    .IsUnique();
            });

            modelBuilder.Entity<SystemUser>(entity =>
            {
                entity.ToTable("system_users");
            });

            modelBuilder.Entity<Task>(entity =>
            {
                entity.ToTable("tasks");

                entity.HasIndex(e => new { e.LuidInt, e.ScheduleId, e.SiteId }, "tasks_idx");

                entity.HasIndex(e => new { e.SiteId, e.ScheduleId }, "tasks_site_id_schedule_id");
            });

            modelBuilder.Entity<User>(entity =>
            {
                entity.ToTable("users");

                entity.HasIndex(e => e.LuidInt, "idx_users_luid");

                entity.HasIndex(e => e.LastLogin, "users_last_login_idx");

                // idx_users_luid and users_luid_unique_idx both cover LuidInt. The unique one
                // enforces global uniqueness.
                entity.HasIndex(e => e.LuidInt, "users_luid_unique_idx")
                    .IsUnique();

                entity.HasIndex(e => new { e.SiteId, e.LastLogin }, "users_site_last_login_idx");

                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasMaxLength(36)
                    .IsUnicode(false)
                    .HasComment("The Luid in public.users");

                entity.Property(e => e.OldLuid)
                    .HasColumnName("old_luid")
                    .HasComment("deprecated: use luid instead");

                entity.HasOne(d => d.Domain)
                    .WithMany(p => p.Users)
                    .HasForeignKey(d => d.DomainId)
                    .HasConstraintName("users_domain_id_fkey");
            });

            modelBuilder.Entity<View>(entity =>
            {
                entity.ToTable("views");

                entity.HasIndex(e => e.Id, "idx_relevance_scores_view_id");

                entity.HasIndex(e => new { e.Name, e.SheetId, e.SiteId }, "views_compound_idx");

                // views_legacy_idx makes (ContentReference, SheetId, SiteId) unique, while
                // views_compound_idx on Name is not unique.
                entity.HasIndex(e => new { e.ContentReference, e.SheetId, e.SiteId }, "views_legacy_idx")
                    .IsUnique();

                entity.HasIndex(e => e.TotalViewCount, "views_popularity");

                entity.Property(e => e.DashboardSheetType).HasDefaultValueSql("'sheet'::text");

                entity.Property(e => e.Data)
                    .IsRequired()
                    .HasDefaultValueSql("'{}'::jsonb");

                // Stored without a time zone, so readers must know which zone wrote each value.
                // LastImported defaults to the current UTC time.
                entity.Property(e => e.LastAccessed).HasColumnType("timestamp without time zone");

                // Required, and filled with UTC now by the database when omitted on insert.
                entity.Property(e => e.LastImported)
                    .IsRequired()
                    .HasColumnType("timestamp without time zone")
                    .HasDefaultValueSql("timezone('utc'::text, now())");

                entity.Property(e => e.RecencyScore)
                    .HasDefaultValueSql("0.00")
                    .HasComment("The Recency score of the view");

                entity.Property(e => e.SheetCreatedDate).HasColumnType("timestamp without time zone");

                entity.Property(e => e.SheetPublishedDate).HasColumnType("timestamp without time zone");

                entity.Property(e => e.TotalViewCount)
                    .HasDefaultValueSql("0")
                    .HasComment("The TotalViewCount from the views table");

                entity.HasOne(d => d.Workbook)
                    .WithMany(p => p.Views)
                    .HasForeignKey(d => d.WorkbookId)
                    .HasConstraintName("views_workbook_id_fkey");
            });

            modelBuilder.Entity<Workbook>(entity =>
            {
                entity.ToTable("workbooks");

                entity.HasIndex(e => e.UniqueKey, "workbooks_compound_idx")
                    .IsUnique();

                entity.HasIndex(e => e.LuidInt, "workbooks_luid_unique_idx")
                    .IsUnique();

                entity.HasIndex(e => e.TotalViewCount, "workbooks_popularity");

                // Unique on ContentDomainId, so no two workbooks may share one. PostgreSQL still
                // allows more than one null.
                entity.HasIndex(e => e.ContentDomainId, "workbooks_v2_idx")
                    .IsUnique();

                entity.Property(e => e.Id).HasColumnName("id");

                // Restrict, as on datasources: workbooks block deletion of their owner or site.
                entity.HasOne(d => d.Owner)
                    .WithMany(p => p.Workbooks)
                    .HasForeignKey(d => d.OwnerId)
                    .OnDelete(DeleteBehavior.Restrict)
                    .HasConstraintName("workbooks_owner_id_fkey");

                entity.HasOne(d => d.Project)
                    .WithMany(p => p.Workbooks)
                    .HasForeignKey(d => d.ProjectId)
                    .HasConstraintName("workbooks_project_id_fkey");

                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Workbooks)
                    .HasForeignKey(d => d.SiteId)
                    .OnDelete(DeleteBehavior.Restrict)
                    .HasConstraintName("workbooks_site_id_fkey");
            });

            // These sequences are declared for the model only, and no entity in this context draws
            // ids from them here.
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

            // The only sequence with no schema and the only one that wraps. Once it reaches its
            // limit it restarts, so values from it can repeat.
            modelBuilder.HasSequence("nlp_lenses_name_unique_sequence").IsCyclic();

            modelBuilder.HasSequence("views_json_id_seq", "recommendations");

            modelBuilder.HasSequence("workbooks_id_seq", "recommendations");

            modelBuilder.HasSequence("worksheets_field_id_seq", "recommendations");

            modelBuilder.HasSequence("worksheets_id_seq", "recommendations");
        }
    }
}
