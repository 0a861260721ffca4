/*
 * Maps the HistoricalEvent entity onto the historical_events table for Entity Framework Core. It
 * sets the table name, the table and column comments, named indexes and snake_case column names.
 * All of this is registered inside one Entity<HistoricalEvent> callback, so it takes effect only
 * if this method runs while the context's model is being built. Because the method is private to
 * the partial TableauDbContext, only another part of that class can call it. No relationships are
 * declared: every hist_* id is configured as a plain scalar column.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2023_3
{
    internal partial class TableauDbContext : DbContext
    {

        /// <summary>
        /// Takes the builder as a parameter, so it adds to whatever model is being built rather
        /// than starting one. Calling it again on the same builder revisits the same entity type,
        /// because Entity&lt;HistoricalEvent&gt; looks up an existing entity before creating one.
        /// </summary>
        private void ConfigureHistoricalEvent(ModelBuilder modelBuilder)
        {
        
            // Every call inside this callback only records metadata on the entity builder. Their
            // order does not change the resulting model.
            modelBuilder.Entity<HistoricalEvent>(entity =>
            {
                // Sets the table name explicitly. Without this, EF Core would derive the name from
                // the DbSet property or the class name rather than historical_events.
                entity.ToTable("historical_events");

                // This table comment, like every HasComment here, is model metadata that
                // migrations write into the database schema. It has no effect on queries or change
                // tracking.
                entity.HasComment("This table is the heart of the cluster of tables devoted to historical event auditing. For each event, a record is created on this table. The type of event is indicated through historical_event_type_id, which links to the historical_event_types table. Other information relevant to the event is linked through some of the other id fields in this table.  Note these links go to other hist* tables, which allows the event to refer to things that might have since been deleted from the regular tables.");

                // Each HasIndex call names its index, so generated migrations use these names
                // instead of EF Core's default IX_ names. None calls IsUnique, so duplicate values
                // are allowed, for example many events sharing one type id.
                entity.HasIndex(e => e.HistoricalEventTypeId, "index_historical_event_type_id");

                entity.HasIndex(e => e.CreatedAt, "index_historical_events_on_created_at");

                // Only the columns listed in this block get indexes. For example, hist_project_id,
                // hist_view_id and hist_task_id have none, so queries filtering on them get no
                // help from this model's indexes.
                entity.HasIndex(e => e.HistActorSiteId, "index_historical_events_on_hist_actor_site_id");

                entity.HasIndex(e => e.HistActorUserId, "index_historical_events_on_hist_actor_user_id");

                entity.HasIndex(e => e.HistCollectionId, "index_historical_events_on_hist_collection_id");

                entity.HasIndex(e => e.HistColumnId, "index_historical_events_on_hist_column_id");

                entity.HasIndex(e => e.HistDataQualityIndicatorId, "index_historical_events_on_hist_data_quality_indicator_id");

                entity.HasIndex(e => e.HistDataRoleId, "index_historical_events_on_hist_data_role_id");

                entity.HasIndex(e => e.HistDatabaseId, "index_historical_events_on_hist_database_id");

                entity.HasIndex(e => e.HistDatasourceId, "index_historical_events_on_hist_datasource_id");

                entity.HasIndex(e => e.HistFlowId, "index_historical_events_on_hist_flow_id");

                entity.HasIndex(e => e.HistMetricId, "index_historical_events_on_hist_metric_id");

                entity.HasIndex(e => e.HistTableId, "index_historical_events_on_hist_table_id");

                entity.HasIndex(e => e.HistTargetSiteId, "index_historical_events_on_hist_target_site_id");

                entity.HasIndex(e => e.HistTargetUserId, "index_historical_events_on_hist_target_user_id");

                entity.HasIndex(e => e.HistWorkbookId, "index_historical_events_on_hist_workbook_id");

                // is_failure is indexed even though its column comment says not every event sets
                // it. The index covers whatever values are stored.
                entity.HasIndex(e => e.IsFailure, "index_historical_events_on_is_failure");

                // No HasKey call appears, so Id is the primary key only through EF Core's
                // convention for a property named Id. Renaming the property would leave the entity
                // without a key unless one is configured.
                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for this record.");

                // The explicit column type pins the database type instead of leaving it to the
                // provider's default mapping for the property's CLR type. Values are stored
                // without an offset, so every writer must agree on which time zone it uses.
                entity.Property(e => e.CreatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("created_at")
                    .HasComment("Datetime that the event was recorded.");

                entity.Property(e => e.Details)
                    .HasColumnName("details")
                    .HasComment("Detail text about the event.");

                // The SUPPRESS_DOC_OUTPUT prefix is part of the comment text itself. EF Core
                // passes it through to the schema unchanged.
                entity.Property(e => e.DurationInMs)
                    .HasColumnName("duration_in_ms")
                    .HasComment("SUPPRESS_DOC_OUTPUT : The duration of the event.");

                // Actor and target columns come in pairs: hist_actor_site_id with
                // hist_target_site_id, and hist_actor_user_id with hist_target_user_id. According
                // to their comments, each pair points into the same hist_sites or hist_users
                // table. This separates whoever initiated an event from whoever it was aimed at.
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

                // Unlike the other hist_* columns, this one's comment says it refers to config_id
                // in hist_configs rather than to an id primary key. Any join written against it
                // must use that column.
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

                // Its index near the top of the method is the only one whose name does not follow
                // the index_historical_events_on_ pattern. Look it up by its exact name when
                // matching database indexes to this model.
                entity.Property(e => e.HistoricalEventTypeId)
                    .HasColumnName("historical_event_type_id")
                    .HasComment("A foreign key reference to an entry in the historical_event_types table.");

                // As its comment notes, a false or missing value does not prove success for event
                // types that never set this flag.
                entity.Property(e => e.IsFailure)
                    .HasColumnName("is_failure")
                    .HasComment("Indicates if the event was an attempted action that failed.  May not be implemented across all events.");

                // Last property mapped here. Any new property on HistoricalEvent needs its own
                // HasColumnName call. Otherwise its column name comes from the convention the
                // context applies, not from the snake_case names used throughout this method.
                entity.Property(e => e.Worker)
                    .HasColumnName("worker")
                    .HasComment("The name or IP address of the worker where the event occurred.");
            });

        }

    }
}
