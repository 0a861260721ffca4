/*
 * Maps the HistoricalEvent entity onto the historical_events table for Entity Framework Core by
 * registering one configuration callback on the ModelBuilder it is handed. The callback names the
 * table, attaches database comments to the table and to each column, declares fourteen named
 * single-column indexes and maps each property to a snake_case column. It defines no keys,
 * relationships, lengths or required flags of its own, so whatever it leaves unsaid falls back to
 * EF Core conventions. The method has effect only if it runs while the model is being built,
 * before the context is first used.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2022_1
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Takes the builder as a parameter rather than creating one, so everything configured here
        /// lands in the same model as the rest of this partial context.
        /// </summary>
        private void ConfigureHistoricalEvent(Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder)
        {
            // The lambda runs against the entity type builder for HistoricalEvent; each call
            // inside sets an independent piece of metadata.
            modelBuilder.Entity<HistoricalEvent>(entity =>
            {
                // The table name is given explicitly because EF Core would otherwise derive it
                // from the DbSet property or class name, which would not match the snake_case
                // name. No schema is passed, so the default schema applies.
                entity.ToTable("historical_events");

                // HasComment only adds metadata used when the schema is generated or migrated; it
                // does not change how rows are read or written, so editing this text changes no
                // query behaviour.
                entity.HasComment("This table is the heart of the cluster of tables devoted to historical event auditing. For each event, a record is created on this table. The type of event is indicated through historical_event_type_id, which links to the historical_event_types table. Other information relevant to the event is linked through some of the other id fields in this table.  Note these links go to other hist* tables, which allows the event to refer to things that might have since been deleted from the regular tables.");

                // Each index covers one column and gets an explicit database name; without it EF
                // Core would generate a name like IX_historical_events_historical_event_type_id,
                // which would not match the existing index. None of these indexes is marked
                // unique, so repeated values are allowed.
                entity.HasIndex(e => e.HistoricalEventTypeId, "index_historical_event_type_id");

                entity.HasIndex(e => e.CreatedAt, "index_historical_events_on_created_at");

                entity.HasIndex(e => e.HistCollectionId, "index_historical_events_on_hist_collection_id");

                entity.HasIndex(e => e.HistColumnId, "index_historical_events_on_hist_column_id");

                entity.HasIndex(e => e.HistDataQualityIndicatorId, "index_historical_events_on_hist_data_quality_indicator_id");

                entity.HasIndex(e => e.HistDataRoleId, "index_historical_events_on_hist_data_role_id");

                entity.HasIndex(e => e.HistDatabaseId, "index_historical_events_on_hist_database_id");

                entity.HasIndex(e => e.HistDatasourceId, "index_historical_events_on_hist_datasource_id");

                entity.HasIndex(e => e.HistFlowId, "index_historical_events_on_hist_flow_id");

                entity.HasIndex(e => e.HistMetricId, "index_historical_events_on_hist_metric_id");

                entity.HasIndex(e => e.HistTableId, "index_historical_events_on_hist_table_id");

                // Of the actor and target references, only the target site is indexed;
                // HistActorSiteId, HistActorUserId, HistTargetUserId and several other hist ids
                // get no index here, so filters on them cannot rely on an index declared in this
                // model.
                entity.HasIndex(e => e.HistTargetSiteId, "index_historical_events_on_hist_target_site_id");

                entity.HasIndex(e => e.HistWorkbookId, "index_historical_events_on_hist_workbook_id");

                // A plain index on the flag alone; no filter or included columns are configured.
                entity.HasIndex(e => e.IsFailure, "index_historical_events_on_is_failure");

                // No HasKey call appears, so EF Core's convention makes the property named Id the
                // primary key; renaming that property would leave the entity without a key unless
                // one is configured.
                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for this record.");

                // timestamp without time zone is a PostgreSQL type that stores no offset, so a
                // value is kept as a bare date and time and readers must know which zone it was
                // written in.
                entity.Property(e => e.CreatedAt)
                    .HasColumnName("created_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("Datetime that the event was recorded.");

                // No length or required setting is given, so the column's size and nullability
                // follow from the CLR property type by convention.
                entity.Property(e => e.Details)
                    .HasColumnName("details")
                    .HasComment("Detail text about the event.");

                // The comment text, including its leading marker, is stored as it stands; the
                // unit, milliseconds, is stated only by the column name.
                entity.Property(e => e.DurationInMs)
                    .HasColumnName("duration_in_ms")
                    .HasComment("SUPPRESS_DOC_OUTPUT : The duration of the event.");

                // From here on, each hist_* property is mapped only to a column name and comment;
                // this method declares no relationship for any of them, so here they are
                // configured as plain columns.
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

                // Unlike its neighbours, this comment names config_id rather than the primary key
                // id column as the referenced column.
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

                // Actor and target are kept in separate columns, so one event can record both who
                // acted and who or what was acted on, for example a user in one site changing a
                // user in another.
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

                // This is the column that the table comment says decides the event's type, and it
                // is the first column given its own index above.
                entity.Property(e => e.HistoricalEventTypeId)
                    .HasColumnName("historical_event_type_id")
                    .HasComment("A foreign key reference to an entry in the historical_event_types table.");

                // No default value is configured, so a new row gets whatever the property holds
                // when it is saved.
                entity.Property(e => e.IsFailure)
                    .HasColumnName("is_failure")
                    .HasComment("Indicates if the event was an attempted action that failed.  May not be implemented across all events.");

                // A name and an IP address share this one column, so the schema alone does not
                // tell a reader which form a given value has.
                entity.Property(e => e.Worker)
                    .HasColumnName("worker")
                    .HasComment("The name or IP address of the worker where the event occurred.");
            });
        }
    }
}
