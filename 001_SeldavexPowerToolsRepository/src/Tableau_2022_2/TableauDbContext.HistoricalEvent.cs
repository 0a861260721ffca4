/*
 * Maps the HistoricalEvent entity onto the historical_events table through EF Core's fluent API,
 * setting the table name, a table comment, fourteen single-column indexes, and each column's name,
 * comments and, for created_at, its store type. ConfigureHistoricalEvent is a private method of
 * the partial TableauDbContext. Its settings only take effect if it is called with the
 * ModelBuilder that builds this context's model. No keys or relationships are declared here, so
 * every hist_* id and the event type id are plain scalar columns with no navigation properties.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Metadata.Conventions;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{ 
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Only records metadata on the model builder and never touches the database. Calling it
        /// again for the same entity reconfigures the same names, so later calls overwrite earlier
        /// values rather than adding duplicates.
        /// </summary>
        private void ConfigureHistoricalEvent(ModelBuilder modelBuilder)
        {
            // Entity<T> with a lambda adds HistoricalEvent to the model if needed and runs the
            // lambda once, straight away, with a builder for that type.
            modelBuilder.Entity<HistoricalEvent>(entity =>
            {   
                // The explicit table name overrides EF's naming convention, so the entity maps to
                // the existing snake_case table; changing it would point every query at a
                // different table.
                entity.ToTable("historical_events");

                // Stored as model metadata and emitted as a table comment when the schema is
                // generated; it has no effect on queries.
                entity.HasComment("This table is the heart of the cluster of tables devoted to historical event auditing. For each event, a record is created on this table. The type of event is indicated through historical_event_type_id, which links to the historical_event_types table. Other information relevant to the event is linked through some of the other id fields in this table.  Note these links go to other hist* tables, which allows the event to refer to things that might have since been deleted from the regular tables.");

                // The second argument fixes the database index name instead of EF's generated
                // default, so the model lines up with indexes that already exist. None of these
                // indexes is marked unique, so repeated values are allowed.
                entity.HasIndex(e => e.HistoricalEventTypeId, "index_historical_event_type_id");

                // Gives filters and ordering on created_at an index to use in the model.
                entity.HasIndex(e => e.CreatedAt, "index_historical_events_on_created_at");

                // Only some hist_* columns get an index. For example, hist_actor_user_id,
                // hist_project_id and hist_view_id have none in this model, so filters on them
                // have no index defined here.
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

                entity.HasIndex(e => e.HistWorkbookId, "index_historical_events_on_hist_workbook_id");

                // A single-column index on a flag column; it is kept here alongside the others so
                // the model matches the database.
                entity.HasIndex(e => e.IsFailure, "index_historical_events_on_is_failure");

                // Without a HasKey call here, EF Core's convention treats a property named Id as
                // the primary key.
                entity.Property(e => e.Id).HasColumnName("id").HasComment("Primary key for this record.");

                // This is a PostgreSQL type that stores no offset. Code that writes and code that
                // reads these times must agree on which zone they are in, because the column
                // itself does not record it.
                entity.Property(e => e.CreatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("created_at")
                    .HasComment("Datetime that the event was recorded.");
                // No column type is given, so the provider's default mapping for the property's
                // CLR type applies, and no length limit is set.
                entity.Property(e => e.Details).HasColumnName("details").HasComment("Detail text about the event.");
                
                // The comment text, including its prefix, is passed through to the schema exactly
                // as written.
                entity.Property(e => e.DurationInMs)
                    .HasColumnName("duration_in_ms")
                    .HasComment("SUPPRESS_DOC_OUTPUT : The duration of the event.");

                // Like the other hist_* ids below, this is mapped only as a column. EF neither
                // enforces nor follows the reference, so reading the hist_sites row needs an
                // explicit join or a separate query.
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

                // Unlike its neighbours, the comment names config_id, not id, as the referenced
                // column in hist_configs, so a join on this value should use that column.
                entity.Property(e => e.HistConfigId)
                    .HasColumnName("hist_config_id")
                    .HasComment("A foreign key reference to the config_id column for a record in the hist_configs table.");
                
                // Mapping a column adds no constraint, so a value here with no matching
                // hist_data_connections row is not rejected by this model.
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

                // Nullability is not set for this or any other hist_* column in this method;
                // whether each one is required follows from the property's CLR type.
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

                // Together with hist_actor_site_id above, an event can name two different sites,
                // the one it came from and the one it acted on.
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
  
                // The comment calls this a foreign key, but no relationship is configured here, so
                // the model treats it as a plain column. Event type names must be read from
                // historical_event_types separately.
                entity.Property(e => e.HistoricalEventTypeId)
                    .HasColumnName("historical_event_type_id")
                    .HasComment("A foreign key reference to an entry in the historical_event_types table.");
                
                // Because the flag is not set for every kind of event, filtering on is_failure
                // alone, even with the index above, will not find every failed action.
                entity.Property(e => e.IsFailure)
                    .HasColumnName("is_failure")
                    .HasComment("Indicates if the event was an attempted action that failed.  May not be implemented across all events.");
                
                // Free text with no length or type set here; it holds either a name or an IP
                // address, so it should not be parsed as one fixed format.
                entity.Property(e => e.Worker).HasColumnName("worker").HasComment("The name or IP address of the worker where the event occurred.");
            });
        }
    }
}
