/*
 * Maps the HistoricalEvent entity onto the historical_events table using Entity Framework Core's
 * fluent API, as one slice of the partial TableauDbContext. ConfigureHistoricalEvent receives the
 * ModelBuilder, names the table and attaches a table comment, declares named single-column
 * indexes, then binds each property to a snake_case column with its own column comment. Nothing
 * here runs by itself: the configuration takes effect only when this private method is called on
 * the builder while the context's model is being built.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4;

internal partial class TableauDbContext : DbContext
{
    /// <summary>
    /// Every fluent call returns a builder for further chaining; the results are discarded with "_
    /// =" because the settings are already recorded in the model held by modelBuilder.
    /// </summary>
    private void ConfigureHistoricalEvent(Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder)
    {
        // Entity<HistoricalEvent> registers the type in the model if it is not there yet and runs
        // the lambda against its builder, so configuring the same entity elsewhere adds to these
        // settings rather than replacing them.
        _ = modelBuilder.Entity<HistoricalEvent>(entity =>
        {
            // An explicit table name overrides EF Core's naming convention, which would otherwise
            // derive the name from the DbSet property or the class name.
            _ = entity.ToTable("historical_events");

            // HasComment only adds metadata to the model; providers that support comments emit it
            // into migrations, and it has no effect on queries.
            _ = entity.HasComment("This table is the heart of the cluster of tables devoted to historical event auditing. For each event, a record is created on this table. The type of event is indicated through historical_event_type_id, which links to the historical_event_types table. Other information relevant to the event is linked through some of the other id fields in this table.  Note these links go to other hist* tables, which allows the event to refer to things that might have since been deleted from the regular tables.");

            // Each HasIndex passes an explicit database name so the index name does not come from
            // EF Core's convention; none calls IsUnique, so all of them are non-unique. Only the
            // event type, created_at, is_failure and some of the hist_* columns get an index here,
            // so filters on the other hist_* columns, such as the actor user, have no index
            // declared in this method.
            _ = entity.HasIndex(e => e.HistoricalEventTypeId, "index_historical_event_type_id");

            _ = entity.HasIndex(e => e.CreatedAt, "index_historical_events_on_created_at");

            _ = entity.HasIndex(e => e.HistCollectionId, "index_historical_events_on_hist_collection_id");

            _ = entity.HasIndex(e => e.HistColumnId, "index_historical_events_on_hist_column_id");

            _ = entity.HasIndex(e => e.HistDataQualityIndicatorId, "index_historical_events_on_hist_data_quality_indicator_id");

            _ = entity.HasIndex(e => e.HistDataRoleId, "index_historical_events_on_hist_data_role_id");

            _ = entity.HasIndex(e => e.HistDatabaseId, "index_historical_events_on_hist_database_id");

            _ = entity.HasIndex(e => e.HistDatasourceId, "index_historical_events_on_hist_datasource_id");

            _ = entity.HasIndex(e => e.HistFlowId, "index_historical_events_on_hist_flow_id");

            _ = entity.HasIndex(e => e.HistMetricId, "index_historical_events_on_hist_metric_id");

            _ = entity.HasIndex(e => e.HistTableId, "index_historical_events_on_hist_table_id");

            _ = entity.HasIndex(e => e.HistTargetSiteId, "index_historical_events_on_hist_target_site_id");

            _ = entity.HasIndex(e => e.HistWorkbookId, "index_historical_events_on_hist_workbook_id");

            // A single-column index on is_failure, a column that holds only a few distinct values.
            _ = entity.HasIndex(e => e.IsFailure, "index_historical_events_on_is_failure");

            // No HasKey appears here; under EF Core convention, a property named Id becomes the
            // primary key.
            _ = entity.Property(e => e.Id).HasColumnName("id").HasComment("Primary key for this record.");

            // "timestamp without time zone" is a PostgreSQL type that stores no offset, so values
            // come back without time-zone information and every writer has to use the same time
            // basis.
            _ = entity.Property(e => e.CreatedAt).HasColumnType("timestamp without time zone").HasColumnName("created_at").HasComment("Datetime that the event was recorded.");

            _ = entity.Property(e => e.Details).HasColumnName("details").HasComment("Detail text about the event.");

            _ = entity.Property(e => e.DurationInMs).HasColumnName("duration_in_ms").HasComment("SUPPRESS_DOC_OUTPUT : The duration of the event.");

            // The hist_* properties are mapped as plain scalar columns with no HasOne or
            // HasForeignKey, so EF Core creates no navigations or foreign-key constraints for
            // them. Joins to the hist_* tables must be written by hand, and whether each column is
            // nullable follows its CLR type.
            _ = entity.Property(e => e.HistActorSiteId).HasColumnName("hist_actor_site_id").HasComment("A reference to the primary key id column for the record in the hist_sites table where the event was initiated.");

            _ = entity.Property(e => e.HistActorUserId).HasColumnName("hist_actor_user_id").HasComment("A reference to the primary key id column for the record in the hist_users table of the user who initiated the event.");

            _ = entity.Property(e => e.HistCapabilityId).HasColumnName("hist_capability_id").HasComment("A reference to the primary key id column for a record in the hist_capabilities table.");

            _ = entity.Property(e => e.HistCollectionId).HasColumnName("hist_collection_id").HasComment("A reference to the primary key id column for a record in the hist_collections table.");

            _ = entity.Property(e => e.HistColumnId).HasColumnName("hist_column_id").HasComment("A reference to the primary key id column for a record in the hist_column_assets table.");

            _ = entity.Property(e => e.HistCommentId).HasColumnName("hist_comment_id").HasComment("A reference to the primary key id column for a record in the hist_comments table.");

            // According to its comment, this column points at config_id in hist_configs rather
            // than at an id column, so a join on it must use config_id.
            _ = entity.Property(e => e.HistConfigId).HasColumnName("hist_config_id").HasComment("A foreign key reference to the config_id column for a record in the hist_configs table.");

            _ = entity.Property(e => e.HistDataConnectionId).HasColumnName("hist_data_connection_id").HasComment("A reference to the primary key id column for a record in the hist_data_connections table.");

            _ = entity.Property(e => e.HistDataQualityIndicatorId).HasColumnName("hist_data_quality_indicator_id").HasComment("A reference to the primary key id column for a record in the hist_data_quality_indicators table.");

            _ = entity.Property(e => e.HistDataRoleId).HasColumnName("hist_data_role_id").HasComment("A reference to the primary key id column for a record in the hist_data_roles table.");

            _ = entity.Property(e => e.HistDatabaseId).HasColumnName("hist_database_id").HasComment("A reference to the primary key id column for a record in the hist_database_assets table.");

            _ = entity.Property(e => e.HistDatasourceId).HasColumnName("hist_datasource_id").HasComment("A reference to the primary key id column for a record in the hist_datasources table.");

            _ = entity.Property(e => e.HistFlowDraftId).HasColumnName("hist_flow_draft_id").HasComment("A reference to the primary key id column for a record in the hist_flow_drafts table.");

            _ = entity.Property(e => e.HistFlowId).HasColumnName("hist_flow_id").HasComment("A reference to the primary key id column for a record in the hist_flows table.");

            _ = entity.Property(e => e.HistGroupId).HasColumnName("hist_group_id").HasComment("A reference to the primary key id column for a record in the hist_groups table.");

            _ = entity.Property(e => e.HistLicensingRoleId).HasColumnName("hist_licensing_role_id").HasComment("A reference to the primary key id column for a record in the hist_licensing_roles table.");

            _ = entity.Property(e => e.HistMetricId).HasColumnName("hist_metric_id").HasComment("A reference to the primary key id column for a record in the hist_metrics table.");

            _ = entity.Property(e => e.HistProjectId).HasColumnName("hist_project_id").HasComment("A reference to the primary key id column for a record in the hist_projects table.");

            _ = entity.Property(e => e.HistPublishedConnectionId).HasColumnName("hist_published_connection_id").HasComment("A reference to the primary key id column for a record in the hist_published_connections table.");

            _ = entity.Property(e => e.HistRemoteAgentId).HasColumnName("hist_remote_agent_id").HasComment("A reference to the primary key id column for a record in the hist_remote_agents table.");

            _ = entity.Property(e => e.HistScheduleId).HasColumnName("hist_schedule_id").HasComment("A reference to the primary key id column for a record in the hist_schedules table.");

            _ = entity.Property(e => e.HistTableId).HasColumnName("hist_table_id").HasComment("A reference to the primary key id column for a record in the hist_table_assets table.");

            _ = entity.Property(e => e.HistTagId).HasColumnName("hist_tag_id").HasComment("A reference to the primary key id column for a record in the hist_tags table.");

            // Actor and target are separate columns, so one event can record both the site that
            // started it and a different site it acted on; the user columns follow the same
            // pattern.
            _ = entity.Property(e => e.HistTargetSiteId).HasColumnName("hist_target_site_id").HasComment("A reference to the primary key id column for the record in the hist_sites table which was the target of the event.");

            _ = entity.Property(e => e.HistTargetUserId).HasColumnName("hist_target_user_id").HasComment("A reference to the primary key id column for the record in the hist_users table of the user who was the target of the event.");

            _ = entity.Property(e => e.HistTaskId).HasColumnName("hist_task_id").HasComment("A reference to the primary key id column for a record in the hist_tasks table.");

            _ = entity.Property(e => e.HistViewId).HasColumnName("hist_view_id").HasComment("A reference to the primary key id column for a record in the hist_views table.");

            _ = entity.Property(e => e.HistWorkbookId).HasColumnName("hist_workbook_id").HasComment("A reference to the primary key id column for a record in the hist_workbooks table.");

            // Indexed separately above, since filtering events by type is expected to be a common
            // lookup.
            _ = entity.Property(e => e.HistoricalEventTypeId).HasColumnName("historical_event_type_id").HasComment("A foreign key reference to an entry in the historical_event_types table.");

            // The column comment says not every event sets this flag, so a false or empty value
            // does not show that an action succeeded.
            _ = entity.Property(e => e.IsFailure).HasColumnName("is_failure").HasComment("Indicates if the event was an attempted action that failed.  May not be implemented across all events.");

            // The worker is stored as free text holding either a name or an IP address, so one
            // column can contain values in both forms.
            _ = entity.Property(e => e.Worker).HasColumnName("worker").HasComment("The name or IP address of the worker where the event occurred.");
        });
    }
}
