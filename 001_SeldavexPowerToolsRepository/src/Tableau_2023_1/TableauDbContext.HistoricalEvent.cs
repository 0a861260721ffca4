/*
 * Tells Entity Framework Core how the HistoricalEvent entity maps onto the historical_events
 * table: the table name, a table comment, single-column indexes, and the snake_case name and
 * comment for each column. All of the work happens in one private method that takes the entity's
 * EntityTypeBuilder and calls fluent configuration methods on it. It only shapes the model and
 * never reads from or writes to the database.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Each call configures a separate part of the model on the builder it is given, so the
        /// calls can run in any order. The builder must be the HistoricalEvent builder of the model
        /// being built, or the mapping has no effect.
        /// </summary>
        private void ConfigureHistoricalEvent(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<HistoricalEvent> entity)
        {
            // Without this call EF Core would name the table after the entity or its DbSet, which
            // would not match the existing snake_case table name.
            entity.ToTable("historical_events");

            // This text is only schema metadata. EF Core writes it out when it creates or migrates
            // the table, and it has no effect on queries or saves.
            entity.HasComment("This table is the heart of the cluster of tables devoted to historical event auditing. For each event, a record is created on this table. The type of event is indicated through historical_event_type_id, which links to the historical_event_types table. Other information relevant to the event is linked through some of the other id fields in this table.  Note these links go to other hist* tables, which allows the event to refer to things that might have since been deleted from the regular tables.");

            // HasIndex without IsUnique declares a non-unique index, so many events can share one
            // type id. The explicit database name keeps the model matched to the index name in the
            // schema. EF Core's generated default name would differ and would show up as a rename
            // when a migration is diffed.
            entity.HasIndex(e => e.HistoricalEventTypeId)
                .HasDatabaseName("index_historical_event_type_id");

            // Indexing created_at lets time-range filters and ordering by recording time use an
            // index instead of a full scan.
            entity.HasIndex(e => e.CreatedAt)
                .HasDatabaseName("index_historical_events_on_created_at");

            // Only some of the hist_* reference columns get an index here: collection, column,
            // data quality indicator, data role, database, datasource, flow, metric, table, target
            // site and workbook. Filtering by any other reference, such as hist_actor_user_id or
            // hist_view_id, has no index in this model.
            entity.HasIndex(e => e.HistCollectionId)
                .HasDatabaseName("index_historical_events_on_hist_collection_id");

            entity.HasIndex(e => e.HistColumnId)
                .HasDatabaseName("index_historical_events_on_hist_column_id");

            entity.HasIndex(e => e.HistDataQualityIndicatorId)
                .HasDatabaseName("index_historical_events_on_hist_data_quality_indicator_id");

            entity.HasIndex(e => e.HistDataRoleId)
                .HasDatabaseName("index_historical_events_on_hist_data_role_id");

            entity.HasIndex(e => e.HistDatabaseId)
                .HasDatabaseName("index_historical_events_on_hist_database_id");

            entity.HasIndex(e => e.HistDatasourceId)
                .HasDatabaseName("index_historical_events_on_hist_datasource_id");

            entity.HasIndex(e => e.HistFlowId)
                .HasDatabaseName("index_historical_events_on_hist_flow_id");

            entity.HasIndex(e => e.HistMetricId)
                .HasDatabaseName("index_historical_events_on_hist_metric_id");

            entity.HasIndex(e => e.HistTableId)
                .HasDatabaseName("index_historical_events_on_hist_table_id");

            entity.HasIndex(e => e.HistTargetSiteId)
                .HasDatabaseName("index_historical_events_on_hist_target_site_id");

            entity.HasIndex(e => e.HistWorkbookId)
                .HasDatabaseName("index_historical_events_on_hist_workbook_id");

            // This index lets queries that select on is_failure use an index.
            entity.HasIndex(e => e.IsFailure)
                .HasDatabaseName("index_historical_events_on_is_failure");

            // There is no HasKey call here. EF Core's convention makes the property named Id the
            // primary key.
            entity.Property(e => e.Id)
                .HasColumnName("id")
                .HasComment("Primary key for this record.");

            // timestamp without time zone is a PostgreSQL type that stores no offset. Every reader
            // and writer must therefore agree on which time zone the created_at values are in.
            entity.Property(e => e.CreatedAt)
                .HasColumnName("created_at")
                .HasColumnType("timestamp without time zone")
                .HasComment("Datetime that the event was recorded.");

            entity.Property(e => e.Details)
                .HasColumnName("details")
                .HasComment("Detail text about the event.");

            entity.Property(e => e.DurationInMs)
                .HasColumnName("duration_in_ms")
                .HasComment("SUPPRESS_DOC_OUTPUT : The duration of the event.");

            // This method declares no relationships for the hist_* ids below; they are mapped as
            // plain columns only. As a result, this configuration neither creates navigations for
            // them nor makes EF Core check them. Actor and target ids point at hist_sites or
            // hist_users rows, not at the live tables.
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

            // Unlike the columns around it, hist_config_id is documented as pointing at config_id
            // rather than at id. A join to hist_configs must therefore match on config_id.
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

            // Sites and users each appear twice, once as actor and once as target. A query must
            // pick the column for the role it means. Of these four columns, only
            // hist_target_site_id has an index.
            entity.Property(e => e.HistTargetSiteId)
                .HasColumnName("hist_target_site_id")
                .HasComment("A reference to the primary key id column for the record in the hist_sites table which was the target of the event.");

            // Like the actor user column, hist_target_user_id has no index in this model.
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

            // Unlike the hist_* columns, this id points at historical_event_types, not at a hist
            // table. It is also the first index declared above.
            entity.Property(e => e.HistoricalEventTypeId)
                .HasColumnName("historical_event_type_id")
                .HasComment("A foreign key reference to an entry in the historical_event_types table.");

            // The column's own comment warns that not every event sets this flag. A false or
            // missing value does not prove the event succeeded.
            entity.Property(e => e.IsFailure)
                .HasColumnName("is_failure")
                .HasComment("Indicates if the event was an attempted action that failed.  May not be implemented across all events.");

            // No column type or length is set for worker here, so its SQL type comes from the
            // provider's default for the property's CLR type.
            entity.Property(e => e.Worker)
                .HasColumnName("worker")
                .HasComment("The name or IP address of the worker where the event occurred.");
        }
    }
}
