using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

// ReSharper disable once CheckNamespace
namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    /// <summary>
    /// Entity Framework Core model of the repository schema for one server release. Each release
    /// has its own namespace, so index names, enum labels and sequences here describe only that
    /// release's database. The model is used for reading.
    /// </summary>
    internal class TableauDbContext : DbContext
    {

        /// <summary>
        /// Parameterless constructor for tooling that creates the context without options. Any
        /// connection must then come from configuration outside this constructor.
        /// </summary>
        public TableauDbContext()
        {
        }

        /// <summary>
        /// Accepts untyped options so a caller can pass options that were not built specifically
        /// for this context type.
        /// </summary>
        public TableauDbContext(DbContextOptions options)
            : base(options)
        {
        }

        /// <summary>
        /// Typed options overload, which dependency injection resolves when the context is
        /// registered with AddDbContext.
        /// </summary>
        public TableauDbContext(DbContextOptions<TableauDbContext> options)
            : base(options)
        {
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Enum labels must match the database labels exactly, and they are case-sensitive, so
            // "ReEncrypt" is not "reencrypt". PostgreSQL orders enum values by declaration order,
            // so reordering labels changes comparisons and sorting in any schema created from this
            // model. The enum and extension declarations affect only schema creation and
            // migrations, not queries against an existing database.
            modelBuilder
                .HasPostgresEnum("exportable_repository_object_type", new [] { "workbook_with_extracts", "workbook_without_extracts", "datasource_with_extracts", "datasource_without_extracts", "as_is" })
                .HasPostgresEnum("exportable_tables_columns_transformation_type", new [] { "ReEncrypt" })
                .HasPostgresExtension("unaccent")
                .HasPostgresExtension("uuid-ossp");
                
            // Each HasIndex call names the index explicitly. The names must equal the index names
            // in the live database, or a generated migration would drop and recreate the index
            // under a new name. The names do not change how LINQ queries are translated.
            modelBuilder.Entity<BackgroundJob>(entity =>
            {
                // Keyless entity. EF Core never tracks these rows and cannot insert, update or
                // delete them through SaveChanges, so they can only be queried. The Id index below
                // is a plain lookup index, not a key.
                entity.HasNoKey();

                entity.HasIndex(e => new { e.BackgroundJobType }, "background_jobs_background_job_type_index");

                entity.HasIndex(e => new { e.CreatedAt }, "background_jobs_created_at_index");

                entity.HasIndex(e => new { e.Id }, "background_jobs_id_index");

                entity.HasIndex(e => new { e.Status }, "background_jobs_status_index");

                // Forces unbounded text rather than a length-limited varchar, because job logs can
                // be arbitrarily long.
                entity.Property(e => e.Log).HasColumnType("text");

                // hstore is a PostgreSQL key/value column type. The mapped CLR property must be a
                // type Npgsql can read as hstore, such as a string dictionary, or materialization
                // fails.
                entity.Property(e => e.Metadata).HasColumnType("hstore");
            });

            modelBuilder.Entity<Container>(entity =>
            {
                // Lookups by ContainerId use this non-unique index. Uniqueness of containers is
                // enforced only by the composite type-and-id index below.
                entity.HasIndex(e => new { e.ContainerId }, "containers_container_id_index");

                entity.HasIndex(e => new { e.CreatedAt }, "containers_created_at_index");

                entity.HasIndex(e => new { e.Owner }, "containers_owner_index");

                entity.HasIndex(e => new { e.ParentProjectId }, "containers_parent_project_id_index");

                entity.HasIndex(e => new { e.SiteId }, "containers_site_id_index");

                entity.HasIndex(e => new { e.TimesTableauServicesFailed }, "index_containers_on_tableau_services_off");

                // Unique composite index with column order (ObjectType, ObjectId). Two containers
                // may share an ObjectId only if their ObjectType differs. Because ObjectType is
                // the leading column, this index also serves lookups by type alone. Lookups by
                // ObjectId alone use the separate single-column index below.
                entity.HasIndex(e => new { e.ObjectType, e.ObjectId }, "index_containers_on_type_and_id")
                    .IsUnique();

                entity.HasIndex(e => new { e.TableauApiObjectId }, "index_containers_on_tableau_api_object_id");

                entity.HasIndex(e => new { e.LabelId }, "index_containers_on_label_id");

                entity.HasIndex(e => new { e.LashSync }, "index_containers_on_last_sync");

                entity.HasIndex(e => new { e.Name }, "index_containers_on_name");

                entity.HasIndex(e => new { e.ObjectId }, "index_containers_on_object_id");

                entity.HasIndex(e => new { e.ObjectName }, "index_containers_on_object_name");

                entity.HasIndex(e => new { e.ObjectType }, "index_containers_on_object_type");

                entity.HasIndex(e => new { e.OwnerEmail }, "index_containers_on_owner_email");

                entity.HasIndex(e => new { e.OwnerName }, "index_containers_on_owner_name");

                entity.HasIndex(e => new { e.ParentLabelId }, "index_containers_on_parent_label_id");

                entity.HasIndex(e => new { e.ParentProjectName }, "index_containers_on_parent_project_name");

                entity.HasIndex(e => new { e.Path }, "index_containers_on_path");
            });

            modelBuilder.Entity<ContainerContent>(entity =>
            {
                // Index names here are kept exactly as they exist in the database, even where they
                // differ from the property names, so the model stays aligned with the deployed
                // schema.
                entity.HasIndex(e => new { e.ContainerContentId }, "container_containts_container_content_id_index");

                entity.HasIndex(e => new { e.TimesAttached }, "container_containts_times_attached_index");

                entity.HasIndex(e => new { e.CreatedAt }, "container_contents_created_at_index");

                entity.HasIndex(e => new { e.EntityId }, "container_contents_entity_id_index");

                entity.HasIndex(e => new { e.EntityName }, "container_contents_entity_name_index");

                entity.HasIndex(e => new { e.EntityType }, "container_contents_entity_type_index");

                entity.HasIndex(e => new { e.Path }, "container_contents_path_index");

                entity.HasIndex(e => new { e.SiteId }, "container_contents_site_id_index");

                entity.HasIndex(e => new { e.TimesTableauServicesFailed }, "container_contents_tableau_services_off");

                entity.HasIndex(e => new { e.ContainerId }, "index_container_contents_on_container_id");

                entity.HasIndex(e => new { e.TableauApiObjectId }, "index_container_contents_on_tableau_api_object_id");
            });

            modelBuilder.Entity<Datasource>(entity =>
            {
                // Several counter and status columns on datasources are indexed individually. This
                // lets administration queries filter or sort on each column without a table scan.
                // Each index is single-column, so a filter on two columns uses at most one of them
                // efficiently.
                entity.HasIndex(e => new { e.DatasourceId }, "datasources_datasource_id_index");

                entity.HasIndex(e => new { e.CreatedAt }, "datasources_created_at_index");

                entity.HasIndex(e => new { e.Owner }, "datasources_owner_index");

                entity.HasIndex(e => new { e.ParentProjectId }, "datasources_parent_project_id_index");

                entity.HasIndex(e => new { e.SiteId }, "datasources_site_id_index");

                entity.HasIndex(e => new { e.TimesTableauServicesFailed }, "datasources_tableau_services_off");

                entity.HasIndex(e => new { e.CallsFailedFetch }, "index_datasources_on_calls_failed_fetch");

                entity.HasIndex(e => new { e.DownstreamExtractRefreshTasksCount }, "index_datasources_on_extract_refresh_tasks_count");

                entity.HasIndex(e => new { e.ObjectTableId }, "index_datasources_on_original_table_id");

                entity.HasIndex(e => new { e.OriginalFields }, "index_datasources_on_original_fields");

                entity.HasIndex(e => new { e.ParentWorkbookId }, "index_datasources_on_original_workbook_id");

                entity.HasIndex(e => new { e.ProjectBackgroundJobsCount }, "index_datasources_on_project_subscriptions_count");

                entity.HasIndex(e => new { e.ProjectPermissionsCount }, "index_datasources_on_project_user_permissions_count");

                entity.HasIndex(e => new { e.TableauApiObjectId }, "index_datasources_on_tableau_api_object_id");

                entity.HasIndex(e => new { e.AsIsWorkbooksCount }, "index_datasources_on_used_in_as_is_workbooks_count");

                entity.HasIndex(e => new { e.CachedInWorkbooksCount }, "index_datasources_on_used_in_cached_workbooks_count");

                entity.HasIndex(e => new { e.ExtractWorkbooksCount }, "index_datasources_on_used_in_embedded_workbooks_count");

                entity.HasIndex(e => new { e.ExtractRefreshTasksWorkbooksCount }, "index_datasources_on_used_in_extract_workbooks_count");

                entity.HasIndex(e => new { e.LiveWorkbooksCount }, "index_datasources_on_used_in_live_workbooks_count");

                entity.HasIndex(e => new { e.LastSync }, "index_datasources_on_last_sync");

                entity.HasIndex(e => new { e.Name }, "index_datasources_on_name");

                entity.HasIndex(e => new { e.Oauth }, "index_datasources_on_oauth");

                entity.HasIndex(e => new { e.ProjectedRank }, "index_datasources_on_projected_rank");

                entity.HasIndex(e => new { e.ProjectName }, "index_datasources_on_project_name");
            });

            modelBuilder.Entity<Domain>(entity =>
            {
                entity.HasIndex(e => new { e.DomainId }, "domains_domain_id_index");

                entity.HasIndex(e => new { e.CreatedAt }, "domains_created_at_index");

                entity.HasIndex(e => new { e.LastSync }, "domains_last_sync_index");
            });

            // Extracts are indexed by both ScheduleId and TaskId, so an extract can be reached
            // from either its schedule or its refresh task.
            modelBuilder.Entity<Extract>(entity =>
            {
                entity.HasIndex(e => new { e.TimesTableauServicesFailed }, "extracts_tableau_services_off");

                entity.HasIndex(e => new { e.CreatedAt }, "extracts_created_at_index");

                entity.HasIndex(e => new { e.DatasourceId }, "extracts_datasource_id_index");

                entity.HasIndex(e => new { e.Downstream }, "extracts_downstream_index");

                entity.HasIndex(e => new { e.ExportedAt }, "extracts_exported_at_index");

                entity.HasIndex(e => new { e.ExtractId }, "extracts_extract_id_index");

                entity.HasIndex(e => new { e.JobStatus }, "extracts_job_status_index");

                entity.HasIndex(e => new { e.LastRefreshedAt }, "extracts_last_refreshed_at_index");

                entity.HasIndex(e => new { e.LastUpdateType }, "extracts_last_update_type_index");

                entity.HasIndex(e => new { e.LocationType }, "extracts_location_type_index");

                entity.HasIndex(e => new { e.Owner }, "extracts_owner_index");

                entity.HasIndex(e => new { e.ParentProjectId }, "extracts_parent_project_id_index");

                entity.HasIndex(e => new { e.Path }, "extracts_path_index");

                entity.HasIndex(e => new { e.ScheduleId }, "extracts_schedule_id_index");

                entity.HasIndex(e => new { e.SiteId }, "extracts_site_id_index");

                entity.HasIndex(e => new { e.TaskType }, "extracts_task_type_index");

                entity.HasIndex(e => new { e.TasksConsumed }, "extracts_tasks_consumed_index");

                entity.HasIndex(e => new { e.WorkbookId }, "extracts_workbook_id_index");

                entity.HasIndex(e => new { e.TableauApiObjectId }, "index_extracts_on_tableau_api_object_id");

                entity.HasIndex(e => new { e.LastSync }, "index_extracts_on_last_sync");

                entity.HasIndex(e => new { e.TaskId }, "index_extracts_on_task_id");
            });

            // Historical schedules and tasks index only their source ids, so that history rows can
            // be joined back to the current Schedule and Task rows.
            modelBuilder.Entity<HistSchedule>(entity =>
            {
                entity.HasIndex(e => new { e.ScheduleId }, "schedules_historical_schedule_id_index");
            });

            modelBuilder.Entity<HistTask>(entity =>
            {
                entity.HasIndex(e => new { e.TaskId }, "tasks_historical_task_id_index");
            });

            // Events carry one single-column index per filterable attribute. Composite filters,
            // such as machine together with status, rely on the database combining these indexes.
            modelBuilder.Entity<HistoricalEvent>(entity =>
            {
                entity.HasIndex(e => new { e.EventId }, "events_event_id_index");

                entity.HasIndex(e => new { e.CreatedAt }, "events_created_at_index");

                entity.HasIndex(e => new { e.ItemDatasource }, "events_datasource_index");

                entity.HasIndex(e => new { e.Distributable }, "events_distributable_index");

                entity.HasIndex(e => new { e.JobNotes }, "events_job_notes_index");

                entity.HasIndex(e => new { e.JobStatus }, "events_job_status_index");

                entity.HasIndex(e => new { e.MachineId }, "events_machine_id_index");

                entity.HasIndex(e => new { e.MachineName }, "events_machine_index");

                entity.HasIndex(e => new { e.NotesRequested }, "events_notes_requested_index");

                entity.HasIndex(e => new { e.ProcessType }, "events_process_type_index");

                entity.HasIndex(e => new { e.WorkbookName }, "events_workbook_index");

                entity.HasIndex(e => new { e.WorkerId }, "events_worker_id_index");

                entity.HasIndex(e => new { e.ItemId }, "index_events_on_item_repository_url_id");

                entity.HasIndex(e => new { e.ItemName }, "index_events_on_item_repository_url_name");

                entity.HasIndex(e => new { e.JobId }, "index_events_on_job_id");
            });

            // Nested counters and NestedLevel are indexed so that project hierarchies can be
            // ranked or filtered by depth and size.
            modelBuilder.Entity<Project>(entity =>
            {
                entity.HasIndex(e => new { e.NestedProjectPermissionsCount }, "index_projects_on_child_user_permissions_count");

                entity.HasIndex(e => new { e.NestedDatasourcesCount }, "index_projects_on_nested_datasources_count");

                entity.HasIndex(e => new { e.NestedWorkbooksCount }, "index_projects_on_nested_workbooks_count");

                entity.HasIndex(e => new { e.ProjectsCount }, "index_projects_on_projects_count");

                entity.HasIndex(e => new { e.ProjectId }, "projects_project_id_index");

                entity.HasIndex(e => new { e.CreatedAt }, "projects_created_at_index");

                entity.HasIndex(e => new { e.Name }, "projects_name_index");

                entity.HasIndex(e => new { e.NestedLevel }, "projects_nested_level_index");

                entity.HasIndex(e => new { e.Owner }, "projects_owner_index");

                entity.HasIndex(e => new { e.ParentProjectId }, "projects_parent_project_id_index");

                entity.HasIndex(e => new { e.ParentProjectName }, "projects_parent_project_name_index");

                entity.HasIndex(e => new { e.SiteId }, "projects_site_id_index");
            });

            modelBuilder.Entity<Schedule>(entity =>
            {
                entity.HasIndex(e => new { e.ScheduleId }, "schedules_schedule_id_index");
            });

            modelBuilder.Entity<Site>(entity =>
            {
                entity.HasIndex(e => new { e.SiteId }, "sites_site_id_index");

                entity.HasIndex(e => new { e.ContentUrl }, "sites_content_url_index");

                entity.HasIndex(e => new { e.CreatedAt }, "sites_created_at_index");

                entity.HasIndex(e => new { e.LastSync }, "sites_last_sync_index");
            });

            // SystemUser and User both index LastSync. The two entities map separate tables, so
            // each needs its own index.
            modelBuilder.Entity<SystemUser>(entity =>
            {
                entity.HasIndex(e => new { e.SystemUserId }, "system_users_system_user_id_index");

                entity.HasIndex(e => new { e.AdminType }, "users_admin_type_index");

                entity.HasIndex(e => new { e.DomainName }, "users_domain_name_index");

                entity.HasIndex(e => new { e.LastSync }, "users_last_sync_index");

                entity.HasIndex(e => new { e.SiteRole }, "users_site_role_index");

                entity.HasIndex(e => new { e.Username }, "users_username_index");
            });

            // Task here is the repository entity, not System.Threading.Tasks.Task. Adding a using
            // for System.Threading.Tasks to this file would make the name ambiguous.
            modelBuilder.Entity<Task>(entity =>
            {
                entity.HasIndex(e => new { e.TaskId }, "tasks_task_id_index");

                entity.HasIndex(e => new { e.ContentId }, "tasks_content_id_index");

                entity.HasIndex(e => new { e.ContentType }, "tasks_content_type_index");

                entity.HasIndex(e => new { e.CreatedAt }, "tasks_created_at_index");
            });

            modelBuilder.Entity<User>(entity =>
            {
                entity.HasIndex(e => new { e.UserId }, "users_user_id_index");

                entity.HasIndex(e => new { e.CreatedAt }, "users_created_at_index");

                entity.HasIndex(e => new { e.LastSync }, "users_last_sync_index");
            });

            // ComputedFieldsCount is indexed so that views can be sorted or filtered by that
            // count.
            modelBuilder.Entity<View>(entity =>
            {
                entity.HasIndex(e => new { e.ViewId }, "views_view_id_index");

                entity.HasIndex(e => new { e.ComputedFieldsCount }, "index_views_on_computed_fields_count");

                entity.HasIndex(e => new { e.CreatedAt }, "views_created_at_index");

                entity.HasIndex(e => new { e.Name }, "views_name_index");
            });

            // Workbooks have the widest index set, covering state flags, counters and names.
            // Adding a property here does not create an index unless a matching HasIndex entry is
            // added.
            modelBuilder.Entity<Workbook>(entity =>
            {
                entity.HasIndex(e => new { e.WorkbookId }, "workbooks_workbook_id_index");

                entity.HasIndex(e => new { e.CreatedAt }, "workbooks_created_at_index");

                entity.HasIndex(e => new { e.CustomViewCount }, "workbooks_custom_view_count_index");

                entity.HasIndex(e => new { e.Downstream }, "workbooks_downstream_index");

                entity.HasIndex(e => new { e.LastPublishedByEmail }, "workbooks_last_published_by_email_index");

                entity.HasIndex(e => new { e.LastRefresh }, "workbooks_last_refresh_index");

                entity.HasIndex(e => new { e.LastUpdated }, "workbooks_last_updated_index");

                entity.HasIndex(e => new { e.Name }, "workbooks_name_index");

                entity.HasIndex(e => new { e.NeedsUpgrade }, "workbooks_needs_upgrade_index");

                entity.HasIndex(e => new { e.Owner }, "workbooks_owner_index");

                entity.HasIndex(e => new { e.ParentProjectId }, "workbooks_parent_project_id_index");

                entity.HasIndex(e => new { e.ProjectName }, "workbooks_project_name_index");

                entity.HasIndex(e => new { e.ServerName }, "workbooks_server_name_index");

                entity.HasIndex(e => new { e.SiteId }, "workbooks_site_id_index");

                entity.HasIndex(e => new { e.TimesTableauServicesFailed }, "workbooks_tableau_services_off");

                entity.HasIndex(e => new { e.Uri }, "workbooks_uri_index");

                entity.HasIndex(e => new { e.IsSheetsCountOverThreshold }, "index_workbooks_on_is_sheets_count_over_threshold");

                entity.HasIndex(e => new { e.DownstreamExtracts }, "index_workbooks_on_downstream_extracts");

                entity.HasIndex(e => new { e.InProgressExtractRefreshTasksCount }, "index_workbooks_on_extract_refresh_tasks_count");

                entity.HasIndex(e => new { e.IsDownstreamDatasourceOfCount }, "index_workbooks_on_is_downstream_datasource_of_count");

                entity.HasIndex(e => new { e.IsRefreshingExtracts }, "index_workbooks_on_is_refreshing_extracts");

                entity.HasIndex(e => new { e.IsStaleOver_30d }, "index_workbooks_on_is_stale_over_30d_and_has_extracts");

                entity.HasIndex(e => new { e.NeedsUpgradeReasons }, "index_workbooks_on_needs_upgrade_info");

                entity.HasIndex(e => new { e.ProjectBackgroundJobsCount }, "index_workbooks_on_project_subscriptions_count");

                entity.HasIndex(e => new { e.ProjectPermissionsCount }, "index_workbooks_on_project_user_permissions_count");

                entity.HasIndex(e => new { e.StaleExtracts }, "index_workbooks_on_stale_extracts");

                entity.HasIndex(e => new { e.TableauApiObjectId }, "index_workbooks_on_tableau_api_object_id");

                entity.HasIndex(e => new { e.IsUsedByHiddenDatasource }, "index_workbooks_on_used_by_hidden_datasource");

                entity.HasIndex(e => new { e.MeasureSheets }, "index_workbooks_on_views_with_measures_field");

                entity.HasIndex(e => new { e.Datasources }, "index_workbooks_on_used_datasources");
            });
            // Sequences in the "recommendations" schema must be declared with that schema. Without
            // it, EF Core would look for them in the default schema, where they do not exist.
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

            modelBuilder.HasSequence("ml_viz_recommendations_models_id_seq", "recommendations");

            // This is the only sequence declared without a schema, so it resolves to the default
            // schema. It is cyclic: after reaching its maximum, it restarts at its minimum instead
            // of raising an error, so its values are not guaranteed unique over time.
            modelBuilder.HasSequence("nlp_lenses_name_unique_sequence").IsCyclic();

            modelBuilder.HasSequence("views_json_id_seq", "recommendations");

            // Identically named id sequences such as "workbooks_id_seq" and "datasources_id_seq"
            // can exist in other schemas. The schema argument keeps these references pointing at
            // the recommendations copies.
            modelBuilder.HasSequence("workbooks_id_seq", "recommendations");

            modelBuilder.HasSequence("worksheets_field_id_seq", "recommendations");

            modelBuilder.HasSequence("worksheets_id_seq", "recommendations");
        }
    }
}
