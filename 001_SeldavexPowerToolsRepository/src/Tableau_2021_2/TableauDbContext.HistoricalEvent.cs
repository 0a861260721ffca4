/*
 * Describes to Entity Framework Core how the HistoricalEvent entity maps onto the
 * historical_events table: the table name and comment, fourteen named single-column indexes, and a
 * snake_case column name and description for each mapped property. Nothing here reads or writes
 * rows; the method only records settings on the ModelBuilder it receives, so it affects the model
 * only if it is called while the context's model is being built. No relationships are configured,
 * so the hist_* id columns are plain values as far as this mapping is concerned.
 */
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_2
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Adds to the given builder and returns nothing. The settings only describe the schema, so
        /// changing a name here without changing the database breaks queries against that column or
        /// table.
        /// </summary>
        private void ConfigureHistoricalEvent(ModelBuilder modelBuilder)
        {
            // Every call inside this lambda applies to the HistoricalEvent entity type alone. EF
            // Core records them on the builder, so the order of the HasIndex and Property calls
            // below has no effect on the resulting model.
            modelBuilder.Entity<HistoricalEvent>(entity =>
            {
                // Sets the table name explicitly, so queries target historical_events whatever the
                // class or DbSet is called.
                entity.ToTable("historical_events");

                // Stored as database metadata when the schema is generated from this model. It
                // does not change query behaviour, and its text is taken as written.
                entity.HasComment("This table is the heart of the cluster of tables devoted to historical event auditing. For each event, a record is created on this table. The type of event is indicated through historical_event_type_id, which links to the historical_event_types table. Other information relevant to the event is linked through some of the other id fields in this table.  Note these links go to other hist* tables, which allows the event to refer to things that might have since been deleted from the regular tables.");

                // The second argument fixes the index name. Without it EF Core would generate its
                // own name, and a migration built from the model would then rename the index in
                // the database.
                entity.HasIndex(e => e.HistoricalEventTypeId, "index_historical_event_type_id");

                // Like every index in this method, this one covers a single column and is not
                // unique, because IsUnique is never called. Filtering on several columns at once
                // therefore has no composite index to use.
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

                entity.HasIndex(e => e.HistWorkbookId, "index_historical_events_on_hist_workbook_id");

                // Indexes the failure flag on its own, apart from the time and id indexes above.
                entity.HasIndex(e => e.IsFailure, "index_historical_events_on_is_failure");

                // No HasKey call appears, so the key comes from EF Core's convention of treating a
                // property named Id as the primary key.
                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for this record.");

                // The column type string is handed to the provider as written, so it must be a
                // type the target database understands. A timestamp without time zone keeps no
                // offset, so code that reads or writes CreatedAt must agree on which time zone the
                // values are in.
                entity.Property(e => e.CreatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("created_at")
                    .HasComment("Datetime that the event was recorded.");

                entity.Property(e => e.Details)
                    .HasColumnName("details")
                    .HasComment("Detail text about the event.");

                // The SUPPRESS_DOC_OUTPUT prefix is just part of the stored comment text; nothing
                // in this mapping reads or acts on it.
                entity.Property(e => e.DurationInMs)
                    .HasColumnName("duration_in_ms")
                    .HasComment("SUPPRESS_DOC_OUTPUT : The duration of the event.");

                // This and the other hist_* properties only name their columns. Without HasOne or
                // HasForeignKey, EF Core creates no navigation or foreign-key constraint for them,
                // so a value is not checked against the referenced table through this model.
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

                // Unlike its neighbours, this comment points at the config_id column of
                // hist_configs rather than its id. The mapping still declares no relationship, so
                // the column holds a plain value here.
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

                // The actor and target pairs for sites and users are separate columns, so one
                // event can record both who acted and whom or what it affected.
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

                // Despite the comment's wording, no foreign key is configured here. This column is
                // also indexed under index_historical_event_type_id, a name that breaks the
                // index_historical_events_on_ pattern the other indexes use.
                entity.Property(e => e.HistoricalEventTypeId)
                    .HasColumnName("historical_event_type_id")
                    .HasComment("A foreign key reference to an entry in the historical_event_types table.");

                // Per its own comment the flag may not be set consistently for every event type,
                // so treat it with care before filtering failures on it alone.
                entity.Property(e => e.IsFailure)
                    .HasColumnName("is_failure")
                    .HasComment("Indicates if the event was an attempted action that failed.  May not be implemented across all events.");

                // No column type or maximum length is given, so the provider's default mapping for
                // the property's CLR type decides how the worker text is stored.
                entity.Property(e => e.Worker)
                    .HasColumnName("worker")
                    .HasComment("The name or IP address of the worker where the event occurred.");
            });
        }
    }
}
