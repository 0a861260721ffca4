/*
 * Builds the Entity Framework Core mapping of the HistoricalEvent entity onto the
 * historical_events audit table. The method registers single-column indexes on a subset of the
 * reference columns, then maps each property to its snake_case column name and attaches a
 * descriptive comment. It only configures indexes, column names, one column type, the table name
 * and comments. It sets up no navigations or relationships, so the hist_* id columns are ordinary
 * scalar columns in the model. It works on the shared ModelBuilder of this partial context, so it
 * only affects the model if it runs while the model is being built.
 */
using System.Security.Cryptography.X509Certificates;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Data.EntityFramework.Postgres;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Receives the context's ModelBuilder and adds to it the configuration for
        /// HistoricalEvent. Calling it twice only reapplies the same fluent settings to the same
        /// entity builder.
        /// </summary>
        private void ConfigureHistoricalEvent(ModelBuilder modelBuilder)
        {
            // All configuration goes through this one entity builder. The order of the HasIndex,
            // Property and ToTable calls inside the lambda does not change the resulting model.
            modelBuilder.Entity<HistoricalEvent>(entity =>
            {
                 // Each HasIndex call here passes an explicit database name as its second
                 // argument, which stops EF Core from generating one. That name must match the
                 // index already in the database, or schema comparisons and migrations will see a
                 // different index. Every index is on a single column.
                 entity.HasIndex(e => e.HistoricalEventTypeId, "index_historical_event_type_id");

                // Indexing created_at supports queries that filter or sort events by time range.
                // This and is_failure are the two non-reference columns that get an index.
                entity.HasIndex(e => e.CreatedAt, "index_historical_events_on_created_at");

                entity.HasIndex(e => e.HistCollectionId, "index_historical_events_on_hist_collection_id");

                entity.HasIndex(e => e.HistColumnId, "index_historical_events_on_hist_column_id");

                entity.HasIndex(e => e.HistDataQualityIndicatorId, "index_historical_events_on_hist_data_quality_indicator_id");

                entity.HasIndex(e => e.HistDataRoleId, "index_historical_events_on_hist_data_role_id");

                entity.HasIndex(e => e.HistDatabaseId, "index_historical_events_on_hist_database_id");

                entity.HasIndex(e => e.HistDatasourceId, "index_historical_events_on_hist_datasource_id");

                entity.HasIndex(e => e.HistFlowId, "index_historical_events_on_hist_flow_id");

                entity.HasIndex(e => e.HistMetricId, "index_historical_events_on_hist_metric_id");

                entity.HasIndex(e => e.HistPublishedConnectionId, "index_historical_events_on_hist_published_connection_id");

                entity.HasIndex(e => e.HistTableId, "index_historical_events_on_hist_table_id");

                entity.HasIndex(e => e.HistTargetSiteId, "index_historical_events_on_hist_target_site_id");

                entity.HasIndex(e => e.HistWorkbookId, "index_historical_events_on_hist_workbook_id");

                // Only fourteen of the mapped reference columns get an index here. Columns such as
                // hist_actor_user_id, hist_project_id and hist_view_id have none, so filtering on
                // them gets no index support from this mapping.
                entity.HasIndex(e => e.IsFailure, "index_historical_events_on_is_failure");

                // No HasKey call is made, so Id becomes the primary key by EF Core's convention
                // for a property named Id. HasComment stores the text as a database column
                // comment, not as a code annotation.
                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for this record.");

                // This is the only property with an explicit column type. Because "timestamp
                // without time zone" holds no offset, the value is stored exactly as given, and
                // any time-zone conversion has to happen outside this mapping.
                entity.Property(e => e.CreatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("created_at")
                    .HasComment("Datetime that the event was recorded.");

                entity.Property(e => e.Details)
                    .HasColumnName("details")
                    .HasComment("Detail text about the event.");

                // The comment text, including its prefix, is passed through unchanged as the
                // column comment.
                entity.Property(e => e.DurationInMs)
                    .HasColumnName("duration_in_ms")
                    .HasComment("SUPPRESS_DOC_OUTPUT : The duration of the event.");

                // The actor and target properties come in pairs, site and user, and point at the
                // same hist_sites and hist_users tables. The event's initiator and its subject are
                // therefore told apart by column, not by table.
                entity.Property(e => e.HistActorSiteId)
                    .HasColumnName("hist_actor_site_id")
                    .HasComment("A reference to the primary key id column for the record in the hist_sites table where the event was initiated.");

                entity.Property(e => e.HistActorUserId)
                    .HasColumnName("hist_actor_user_id")
                    .HasComment("A reference to the primary key id column for the record in the hist_users table of the user who initiated the event.");

                entity.Property(e => e.HistCapabilityId)
                    .HasColumnName("hist_capability_id")
                    .HasComment("A reference to the primary key id column for a record in the hist_capabilities table.");

                entity.Property(e => e.HistCollectionId)
                    .HasColumnName("hist_collection_id")
                    .HasComment("A reference to the primary key id column for a record in the hist_collections table.");

                entity.Property(e => e.HistColumnId)
                    .HasColumnName("hist_column_id")
                    .HasComment("A reference to the primary key id column for a record in the hist_column_assets table.");

                entity.Property(e => e.HistCommentId)
                    .HasColumnName("hist_comment_id")
                    .HasComment("A reference to the primary key id column for a record in the hist_comments table.");

                // Unlike its neighbours, this comment describes a reference to config_id rather
                // than to a primary key id. The mapping itself treats it like every other id: a
                // plain column with no relationship configured.
                entity.Property(e => e.HistConfigId)
                    .HasColumnName("hist_config_id")
                    .HasComment("A foreign key reference to the config_id column for a record in the hist_configs table.");

                entity.Property(e => e.HistDataConnectionId)
                    .HasColumnName("hist_data_connection_id")
                    .HasComment("A reference to the primary key id column for a record in the hist_data_connections table.");

                entity.Property(e => e.HistDataQualityIndicatorId)
                    .HasColumnName("hist_data_quality_indicator_id")
                    .HasComment("A reference to the primary key id column for a record in the hist_data_quality_indicators table.");

                entity.Property(e => e.HistDataRoleId)
                    .HasColumnName("hist_data_role_id")
                    .HasComment("A reference to the primary key id column for a record in the hist_data_roles table.");

                entity.Property(e => e.HistDatabaseId)
                    .HasColumnName("hist_database_id")
                    .HasComment("A reference to the primary key id column for a record in the hist_database_assets table.");

                entity.Property(e => e.HistDatasourceId)
                    .HasColumnName("hist_datasource_id")
                    .HasComment("A reference to the primary key id column for a record in the hist_datasources table.");

                entity.Property(e => e.HistFlowDraftId)
                    .HasColumnName("hist_flow_draft_id")
                    .HasComment("A reference to the primary key id column for a record in the hist_flow_drafts table.");

                entity.Property(e => e.HistFlowId)
                    .HasColumnName("hist_flow_id")
                    .HasComment("A reference to the primary key id column for a record in the hist_flows table.");

                entity.Property(e => e.HistGroupId)
                    .HasColumnName("hist_group_id")
                    .HasComment("A reference to the primary key id column for a record in the hist_groups table.");

                entity.Property(e => e.HistLicensingRoleId)
                    .HasColumnName("hist_licensing_role_id")
                    .HasComment("A reference to the primary key id column for a record in the hist_licensing_roles table.");

                entity.Property(e => e.HistMetricId)
                    .HasColumnName("hist_metric_id")
                    .HasComment("A reference to the primary key id column for a record in the hist_metrics table.");

                entity.Property(e => e.HistProjectId)
                    .HasColumnName("hist_project_id")
                    .HasComment("A reference to the primary key id column for a record in the hist_projects table.");

                entity.Property(e => e.HistPublishedConnectionId)
                    .HasColumnName("hist_published_connection_id")
                    .HasComment("A reference to the primary key id column for a record in the hist_published_connections table.");

                entity.Property(e => e.HistRemoteAgentId)
                    .HasColumnName("hist_remote_agent_id")
                    .HasComment("A reference to the primary key id column for a record in the hist_remote_agents table.");

                entity.Property(e => e.HistScheduleId)
                    .HasColumnName("hist_schedule_id")
                    .HasComment("A reference to the primary key id column for a record in the hist_schedules table.");

                entity.Property(e => e.HistTableId)
                    .HasColumnName("hist_table_id")
                    .HasComment("A reference to the primary key id column for a record in the hist_table_assets table.");

                entity.Property(e => e.HistTagId)
                    .HasColumnName("hist_tag_id")
                    .HasComment("A reference to the primary key id column for a record in the hist_tags table.");

                // hist_target_site_id is indexed, but hist_actor_site_id, hist_actor_user_id and
                // hist_target_user_id are not. Site-target lookups therefore have index support
                // and the other three do not.
                entity.Property(e => e.HistTargetSiteId)
                    .HasColumnName("hist_target_site_id")
                    .HasComment("A reference to the primary key id column for the record in the hist_sites table which was the target of the event.");

                entity.Property(e => e.HistTargetUserId)
                    .HasColumnName("hist_target_user_id")
                    .HasComment("A reference to the primary key id column for the record in the hist_users table of the user who was the target of the event.");

                entity.Property(e => e.HistTaskId)
                    .HasColumnName("hist_task_id")
                    .HasComment("A reference to the primary key id column for a record in the hist_tasks table.");

                entity.Property(e => e.HistViewId)
                    .HasColumnName("hist_view_id")
                    .HasComment("A reference to the primary key id column for a record in the hist_views table.");

                entity.Property(e => e.HistWorkbookId)
                    .HasColumnName("hist_workbook_id")
                    .HasComment("A reference to the primary key id column for a record in the hist_workbooks table.");

                // The event type is the one reference described as a foreign key to a non-hist
                // table, and it has its own index. Even so, this method declares no relationship
                // for it, so the model does not enforce it.
                entity.Property(e => e.HistoricalEventTypeId)
                    .HasColumnName("historical_event_type_id")
                    .HasComment("A foreign key reference to an entry in the historical_event_types table.");

                // is_failure is indexed even though, as its comment says, not every event may set
                // it. Queries on this flag should not assume every failed action is marked.
                entity.Property(e => e.IsFailure)
                    .HasColumnName("is_failure")
                    .HasComment("Indicates if the event was an attempted action that failed.  May not be implemented across all events.");

                // Worker and Details are mapped as plain columns with no length limit or type set
                // here, so their store types come from EF Core and provider conventions.
                entity.Property(e => e.Worker)
                    .HasColumnName("worker")
                    .HasComment("The name or IP address of the worker where the event occurred.");

                // ToTable fixes the table name explicitly. Without it, EF Core would derive the
                // name from the DbSet or entity class name, which would not match
                // historical_events.
                entity.ToTable("historical_events");

                // This table-level comment is stored as the database comment on historical_events.
                // It is applied with the rest of the model when the schema is created or migrated.
                entity.HasComment("This table is the heart of the cluster of tables devoted to historical event auditing. For each event, a record is created on this table. The type of event is indicated through historical_event_type_id, which links to the historical_event_types table. Other information relevant to the event is linked through some of the other id fields in this table.  Note these links go to other hist* tables, which allows the event to refer to things that might have since been deleted from the regular tables.");
            });
        }
    }
}
