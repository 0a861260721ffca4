/*
 * Maps the HistoricalEvent entity onto the historical_events audit table for Entity Framework
 * Core, as one part of the partial TableauDbContext. ConfigureHistoricalEvent sets the table name
 * and a table comment. It declares named single-column indexes and maps each property to its
 * snake_case column with a descriptive database comment. Most columns are nullable-style
 * references into hist_* snapshot tables, but only scalar columns are mapped here, with no
 * navigation properties or relationships. Callers therefore join to those tables by id themselves.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2021_1
{
    internal partial class TableauDbContext : DbContext
    {

        /// <summary>
        /// Has an effect only when the context's model building passes its ModelBuilder in. Until
        /// then EF Core knows nothing of the table name, column names or indexes below and would
        /// fall back to its own naming conventions.
        /// </summary>
        private void ConfigureHistoricalEvent(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<HistoricalEvent>(entity =>
            {
                // Without this mapping, EF Core would derive the table name from the entity or
                // DbSet name, which would not match the existing snake_case table.
                entity.ToTable("historical_events");

                // HasComment only writes schema metadata, which reaches the database through
                // migrations or schema creation. It does not change how rows are queried or saved.
                entity.HasComment("This table is the heart of the cluster of tables devoted to historical event auditing. For each event, a record is created on this table. The type of event is indicated through historical_event_type_id, which links to the historical_event_types table. Other information relevant to the event is linked through some of the other id fields in this table.  Note these links go to other hist* tables, which allows the event to refer to things that might have since been deleted from the regular tables.");

                // The second argument fixes the database index name, so the model matches the
                // existing index names instead of generated ones. Only the columns listed in this
                // run of HasIndex calls are indexed. Filters on other references, such as the
                // actor or target user, get no index support from this model.
                entity.HasIndex(e => e.HistoricalEventTypeId, "index_historical_event_type_id");

                // Supports time-window queries over the audit log, for example all events recorded
                // in the last day.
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

                // Lets queries for failed events avoid scanning the whole table, though see the
                // caveat on IsFailure below.
                entity.HasIndex(e => e.IsFailure, "index_historical_events_on_is_failure");

                // No HasKey call appears here, so EF Core's convention of treating a property
                // named Id as the primary key applies.
                entity.Property(e => e.Id).HasComment("Primary key for this record.").HasColumnName("id");

                // The column keeps no zone offset, so a stored value does not say which time zone
                // it was recorded in. Code that compares these values against current time must
                // use the same zone convention as the writer.
                entity.Property(e => e.CreatedAt).HasColumnType("timestamp without time zone").HasComment("Datetime that the event was recorded.").HasColumnName("created_at");

                entity.Property(e => e.Details).HasComment("Detail text about the event.").HasColumnName("details");

                entity.Property(e => e.DurationInMs).HasComment("SUPPRESS_DOC_OUTPUT : The duration of the event.").HasColumnName("duration_in_ms");

                // Actor and target site both point into hist_sites. The actor column is the site
                // where the event was initiated, while HistTargetSiteId is the site acted upon,
                // and the two may hold different ids for one event.
                entity.Property(e => e.HistActorSiteId).HasComment("A reference to the primary key id column for the record in the hist_sites table where the event was initiated.").HasColumnName("hist_actor_site_id");

                // Paired with HistTargetUserId: both reference hist_users, one for who acted and
                // one for who was affected.
                entity.Property(e => e.HistActorUserId).HasComment("A reference to the primary key id column for the record in the hist_users table of the user who initiated the event.").HasColumnName("hist_actor_user_id");

                entity.Property(e => e.HistCapabilityId).HasComment("A reference to the primary key id column for a record in the hist_capabilities table.").HasColumnName("hist_capability_id");

                entity.Property(e => e.HistCollectionId).HasComment("A reference to the primary key id column for a record in the hist_collections table.").HasColumnName("hist_collection_id");

                entity.Property(e => e.HistColumnId).HasComment("A reference to the primary key id column for a record in the hist_column_assets table.").HasColumnName("hist_column_id");

                entity.Property(e => e.HistCommentId).HasComment("A reference to the primary key id column for a record in the hist_comments table.").HasColumnName("hist_comment_id");

                // Unlike its neighbours, this column is documented as matching
                // hist_configs.config_id rather than that table's id, so a join on it must use
                // config_id.
                entity.Property(e => e.HistConfigId).HasComment("A foreign key reference to the config_id column for a record in the hist_configs table.").HasColumnName("hist_config_id");

                entity.Property(e => e.HistDataConnectionId).HasComment("A reference to the primary key id column for a record in the hist_data_connections table.").HasColumnName("hist_data_connection_id");

                entity.Property(e => e.HistDataQualityIndicatorId).HasComment("A reference to the primary key id column for a record in the hist_data_quality_indicators table.").HasColumnName("hist_data_quality_indicator_id");

                entity.Property(e => e.HistDataRoleId).HasComment("A reference to the primary key id column for a record in the hist_data_roles table.").HasColumnName("hist_data_role_id");

                entity.Property(e => e.HistDatabaseId).HasComment("A reference to the primary key id column for a record in the hist_database_assets table.").HasColumnName("hist_database_id");

                entity.Property(e => e.HistDatasourceId).HasComment("A reference to the primary key id column for a record in the hist_datasources table.").HasColumnName("hist_datasource_id");

                entity.Property(e => e.HistFlowDraftId).HasComment("A reference to the primary key id column for a record in the hist_flow_drafts table.").HasColumnName("hist_flow_draft_id");

                entity.Property(e => e.HistFlowId).HasComment("A reference to the primary key id column for a record in the hist_flows table.").HasColumnName("hist_flow_id");

                entity.Property(e => e.HistGroupId).HasComment("A reference to the primary key id column for a record in the hist_groups table.").HasColumnName("hist_group_id");

                entity.Property(e => e.HistLicensingRoleId).HasComment("A reference to the primary key id column for a record in the hist_licensing_roles table.").HasColumnName("hist_licensing_role_id");

                entity.Property(e => e.HistMetricId).HasComment("A reference to the primary key id column for a record in the hist_metrics table.").HasColumnName("hist_metric_id");

                entity.Property(e => e.HistProjectId).HasComment("A reference to the primary key id column for a record in the hist_projects table.").HasColumnName("hist_project_id");

                entity.Property(e => e.HistPublishedConnectionId).HasComment("A reference to the primary key id column for a record in the hist_published_connections table.").HasColumnName("hist_published_connection_id");

                entity.Property(e => e.HistRemoteAgentId).HasComment("A reference to the primary key id column for a record in the hist_remote_agents table.").HasColumnName("hist_remote_agent_id");

                entity.Property(e => e.HistScheduleId).HasComment("A reference to the primary key id column for a record in the hist_schedules table.").HasColumnName("hist_schedule_id");

                entity.Property(e => e.HistTableId).HasComment("A reference to the primary key id column for a record in the hist_table_assets table.").HasColumnName("hist_table_id");

                entity.Property(e => e.HistTagId).HasComment("A reference to the primary key id column for a record in the hist_tags table.").HasColumnName("hist_tag_id");

                // For an event on a single site, this may equal HistActorSiteId, but the code
                // enforces no relation between the two.
                entity.Property(e => e.HistTargetSiteId).HasComment("A reference to the primary key id column for the record in the hist_sites table which was the target of the event.").HasColumnName("hist_target_site_id");

                entity.Property(e => e.HistTargetUserId).HasComment("A reference to the primary key id column for the record in the hist_users table of the user who was the target of the event.").HasColumnName("hist_target_user_id");

                entity.Property(e => e.HistTaskId).HasComment("A reference to the primary key id column for a record in the hist_tasks table.").HasColumnName("hist_task_id");

                entity.Property(e => e.HistViewId).HasComment("A reference to the primary key id column for a record in the hist_views table.").HasColumnName("hist_view_id");

                entity.Property(e => e.HistWorkbookId).HasComment("A reference to the primary key id column for a record in the hist_workbooks table.").HasColumnName("hist_workbook_id");

                // This is the only column that classifies the event. The event's meaning comes
                // from joining it to historical_event_types, because no relationship is configured
                // in this model.
                entity.Property(e => e.HistoricalEventTypeId).HasComment("A foreign key reference to an entry in the historical_event_types table.").HasColumnName("historical_event_type_id");

                // The column comment warns that not every event type sets this flag. Counting rows
                // where it is true can therefore undercount failures.
                entity.Property(e => e.IsFailure).HasComment("Indicates if the event was an attempted action that failed.  May not be implemented across all events.").HasColumnName("is_failure");

                // Holds free text, either a worker name or an IP address, so callers should not
                // parse it as one fixed format.
                entity.Property(e => e.Worker).HasComment("The name or IP address of the worker where the event occurred.").HasColumnName("worker");
            });
        }

    }

}
