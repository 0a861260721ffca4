/*
 * Maps the HistoricalEvent entity onto the historical_events table for the Tableau_2021_3 context.
 * It sets the table name and table comment, fourteen named single-column indexes, and a snake_case
 * column name plus a database comment for every property. ConfigureHistoricalEvent only records
 * settings on the ModelBuilder it receives, so it has an effect only when it is called while the
 * model is being built.
 */
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// All configuration goes through the HistoricalEvent entity builder, and the method
        /// returns nothing; nothing here reads data or touches the database at call time.
        /// </summary>
        private void ConfigureHistoricalEvent(ModelBuilder modelBuilder)
        {
            // Every setting inside this lambda applies to HistoricalEvent alone, so column names
            // and indexes here cannot clash with those of other entities.
            modelBuilder.Entity<HistoricalEvent>(entity =>
            {
                // Naming the table explicitly overrides EF Core's naming convention, so renaming
                // the C# class or its DbSet does not move the mapping away from historical_events.
                entity.ToTable("historical_events");

                // The comment text becomes part of the model metadata and reaches the database
                // only when schema is generated, for example through migrations; it has no effect
                // on queries.
                entity.HasComment("This table is the heart of the cluster of tables devoted to historical event auditing. For each event, a record is created on this table. The type of event is indicated through historical_event_type_id, which links to the historical_event_types table. Other information relevant to the event is linked through some of the other id fields in this table.  Note these links go to other hist* tables, which allows the event to refer to things that might have since been deleted from the regular tables.");

                // Index names are given explicitly; if one is changed, a model diff would show the
                // index as dropped and recreated rather than left alone.
                entity.HasIndex(e => e.HistoricalEventTypeId, "index_historical_event_type_id");

                // None of these indexes call IsUnique, so they are non-unique and many events may
                // share a created_at value or any referenced id.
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

                // Indexing is_failure, a flag column, lets queries filter on the failure indicator
                // without scanning the whole table.
                entity.HasIndex(e => e.IsFailure, "index_historical_events_on_is_failure");

                // No HasKey call appears; EF Core's convention makes a property named Id the
                // primary key.
                entity.Property(e => e.Id).HasColumnName("id").HasComment("Primary key for this record.");

                // This column type stores no offset, so a value read back carries no time zone,
                // and writers and readers must agree on the clock basis used.
                entity.Property(e => e.CreatedAt).HasColumnType("timestamp without time zone").HasColumnName("created_at").HasComment("Datetime that the event was recorded.");

                entity.Property(e => e.Details).HasColumnName("details").HasComment("Detail text about the event.");

                // The comment text, prefix included, is stored verbatim as the column comment; EF
                // Core does not interpret it.
                entity.Property(e => e.DurationInMs).HasColumnName("duration_in_ms").HasComment("SUPPRESS_DOC_OUTPUT : The duration of the event.");

                // The hist_* ids are mapped as plain scalar columns with no HasOne or
                // HasForeignKey, so this configuration defines no navigations and gives EF Core no
                // relationship to follow or check between these ids and the hist tables.
                entity.Property(e => e.HistActorSiteId).HasColumnName("hist_actor_site_id").HasComment("A reference to the primary key id column for the record in the hist_sites table where the event was initiated.");

                entity.Property(e => e.HistActorUserId).HasColumnName("hist_actor_user_id").HasComment("A reference to the primary key id column for the record in the hist_users table of the user who initiated the event.");

                entity.Property(e => e.HistCapabilityId).HasColumnName("hist_capability_id").HasComment("A reference to the primary key id column for a record in the hist_capabilities table.");

                entity.Property(e => e.HistCollectionId).HasColumnName("hist_collection_id").HasComment("A reference to the primary key id column for a record in the hist_collections table.");

                entity.Property(e => e.HistColumnId).HasColumnName("hist_column_id").HasComment("A reference to the primary key id column for a record in the hist_column_assets table.");

                entity.Property(e => e.HistCommentId).HasColumnName("hist_comment_id").HasComment("A reference to the primary key id column for a record in the hist_comments table.");

                // Unlike the neighbouring columns, this one is described as pointing at the
                // config_id column of hist_configs rather than at a primary key id, so joins on it
                // must use config_id.
                entity.Property(e => e.HistConfigId).HasColumnName("hist_config_id").HasComment("A foreign key reference to the config_id column for a record in the hist_configs table.");

                entity.Property(e => e.HistDataConnectionId).HasColumnName("hist_data_connection_id").HasComment("A reference to the primary key id column for a record in the hist_data_connections table.");

                entity.Property(e => e.HistDataQualityIndicatorId).HasColumnName("hist_data_quality_indicator_id").HasComment("A reference to the primary key id column for a record in the hist_data_quality_indicators table.");

                entity.Property(e => e.HistDataRoleId).HasColumnName("hist_data_role_id").HasComment("A reference to the primary key id column for a record in the hist_data_roles table.");

                entity.Property(e => e.HistDatabaseId).HasColumnName("hist_database_id").HasComment("A reference to the primary key id column for a record in the hist_database_assets table.");

                entity.Property(e => e.HistDatasourceId).HasColumnName("hist_datasource_id").HasComment("A reference to the primary key id column for a record in the hist_datasources table.");

                entity.Property(e => e.HistFlowDraftId).HasColumnName("hist_flow_draft_id").HasComment("A reference to the primary key id column for a record in the hist_flow_drafts table.");

                entity.Property(e => e.HistFlowId).HasColumnName("hist_flow_id").HasComment("A reference to the primary key id column for a record in the hist_flows table.");

                entity.Property(e => e.HistGroupId).HasColumnName("hist_group_id").HasComment("A reference to the primary key id column for a record in the hist_groups table.");

                entity.Property(e => e.HistLicensingRoleId).HasColumnName("hist_licensing_role_id").HasComment("A reference to the primary key id column for a record in the hist_licensing_roles table.");

                entity.Property(e => e.HistMetricId).HasColumnName("hist_metric_id").HasComment("A reference to the primary key id column for a record in the hist_metrics table.");

                entity.Property(e => e.HistProjectId).HasColumnName("hist_project_id").HasComment("A reference to the primary key id column for a record in the hist_projects table.");

                entity.Property(e => e.HistPublishedConnectionId).HasColumnName("hist_published_connection_id").HasComment("A reference to the primary key id column for a record in the hist_published_connections table.");

                entity.Property(e => e.HistRemoteAgentId).HasColumnName("hist_remote_agent_id").HasComment("A reference to the primary key id column for a record in the hist_remote_agents table.");

                entity.Property(e => e.HistScheduleId).HasColumnName("hist_schedule_id").HasComment("A reference to the primary key id column for a record in the hist_schedules table.");

                entity.Property(e => e.HistTableId).HasColumnName("hist_table_id").HasComment("A reference to the primary key id column for a record in the hist_table_assets table.");

                entity.Property(e => e.HistTagId).HasColumnName("hist_tag_id").HasComment("A reference to the primary key id column for a record in the hist_tags table.");

                // The actor and target pairs, sites and users, both point at the same hist_sites
                // and hist_users tables; the column, not the table, tells whether a record is the
                // initiator or the target.
                entity.Property(e => e.HistTargetSiteId).HasColumnName("hist_target_site_id").HasComment("A reference to the primary key id column for the record in the hist_sites table which was the target of the event.");

                entity.Property(e => e.HistTargetUserId).HasColumnName("hist_target_user_id").HasComment("A reference to the primary key id column for the record in the hist_users table of the user who was the target of the event.");

                entity.Property(e => e.HistTaskId).HasColumnName("hist_task_id").HasComment("A reference to the primary key id column for a record in the hist_tasks table.");

                entity.Property(e => e.HistViewId).HasColumnName("hist_view_id").HasComment("A reference to the primary key id column for a record in the hist_views table.");

                entity.Property(e => e.HistWorkbookId).HasColumnName("hist_workbook_id").HasComment("A reference to the primary key id column for a record in the hist_workbooks table.");

                // The event type id gets the same scalar mapping as the hist ids and is indexed
                // above by index_historical_event_type_id.
                entity.Property(e => e.HistoricalEventTypeId).HasColumnName("historical_event_type_id").HasComment("A foreign key reference to an entry in the historical_event_types table.");

                // Because the comment says not every event sets this flag, a false value does not
                // prove that an event succeeded.
                entity.Property(e => e.IsFailure).HasColumnName("is_failure").HasComment("Indicates if the event was an attempted action that failed.  May not be implemented across all events.");

                // The comment allows either a name or an IP address here, so consumers cannot
                // expect one format.
                entity.Property(e => e.Worker).HasColumnName("worker").HasComment("The name or IP address of the worker where the event occurred.");
            });
        }
    }
}
