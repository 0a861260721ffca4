/*
 * Maps the Task entity onto the PostgreSQL "tasks" table as one slice of a partial DbContext. The
 * mapping sets the table name, indexes, explicit snake_case column names, column types, database
 * defaults and schema comments, and the foreign keys to Schedule and Site. The mappings only reach
 * the model when ConfigureTask runs against the context's ModelBuilder while the model is being
 * built.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Npgsql;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Data.EntityFramework.Postgres;

namespace Seldavex.PowerTools.Repository.Tableau_2023_3
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Mutates the supplied ModelBuilder and returns nothing. Being private, it can only be
        /// invoked from within this partial class.
        /// </summary>
        private void ConfigureTask(ModelBuilder modelBuilder)
        {
                        modelBuilder.Entity<Task>(entity =>
            {
                // Each column is named explicitly with HasColumnName, so renaming a C# property
                // leaves the database column unchanged.
                entity.ToTable("tasks");

                // The table and column HasComment strings are only emitted into the schema as
                // comments in generated DDL, and they have no effect on queries or validation.
                entity.HasComment("Serves to connect schedules with background tasks that should be run on that schedule. The schedule is defined in the schedules table, while the task is defined by type.");

                // Composite index with ObjType first, so a PostgreSQL btree can serve filters on
                // ObjType alone or on ObjType plus ObjId, but not efficiently on ObjId alone.
                entity.HasIndex(e => new { e.ObjType, e.ObjId }, "idx_tasks_on_obj_type_obj_id");

                entity.HasIndex(e => e.ScheduleId, "index_tasks_on_schedule_id");

                // The same Luid may repeat across different sites but not within one site;
                // PostgreSQL by default treats NULLs as distinct, so rows with a null SiteId never
                // collide here.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "tasks_luid_sites_id_unique")
                    .IsUnique();

                entity.Property(e => e.Id)
                    .HasComment("The primary key for the table.")
                    .HasColumnName("id");

                // If Active is a non-nullable bool, EF omits a false value on insert because it
                // equals the CLR default, so the row would get the database default of true
                // instead.
                entity.Property(e => e.Active)
                    .IsRequired()
                    .HasDefaultValueSql("true")
                    .HasComment("If set to false, this means that the task is inactive, implying it won't be run when the schedule triggers")
                    .HasColumnName("active");

                entity.Property(e => e.Args)
                    .HasComment("Used to pass parameters for the task, formatted as yaml.")
                    .HasColumnName("args");

                entity.Property(e => e.ConsecutiveFailureCount)
                    .HasComment("The number of times this task has failed.")
                    .HasColumnName("consecutive_failure_count");

                // No offset is stored with these timestamps, so every writer must agree on the
                // zone the values are expressed in. The same applies to LastSuccessCompletedAt and
                // UpdatedAt.
                entity.Property(e => e.CreatedAt)
                    .HasComment("When this record was created.")
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("created_at");

                entity.Property(e => e.CreatorId)
                    .HasComment("Indicates what user id is the creator of the task")
                    .HasColumnName("creator_id");

                entity.Property(e => e.HistoricalQueueTime)
                    .HasComment("Stored as the historical queue time in seconds for the task, used for comparing the current queue time to the past")
                    .HasColumnName("historical_queue_time");

                entity.Property(e => e.HistoricalRunTime)
                    .HasComment("Stored as the historical run time in seconds for the task, used for sorting background jobs and comparing current run time to the past")
                    .HasColumnName("historical_run_time");

                entity.Property(e => e.LastSuccessCompletedAt)
                    .HasComment("The last time the task successfully completed.")
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("last_success_completed_at");

                // The key is generated by a database function, so EF leaves Luid out of the insert
                // when it is unset and reads the generated value back afterwards.
                entity.Property(e => e.Luid)
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("uuid for tasks used in the REST API")
                    .HasColumnName("luid");

                entity.Property(e => e.ObjId)
                    .HasComment("Some tasks are specific to a particular workbook or datasource. In such cases, the object_id is the primary key of the relevant item, in either the workbooks or datasources tables, as indicated by obj_type.")
                    .HasColumnName("obj_id");

                // Npgsql maps HasMaxLength(255) to varchar(255), so longer strings are rejected by
                // the database on save rather than by EF. Type below has the same limit.
                entity.Property(e => e.ObjType)
                    .HasMaxLength(255)
                    .HasComment("One of either \"Workbook\" or \"Datasource\". Used in conjuction with obj_id, as described there.")
                    .HasColumnName("obj_type");

                entity.Property(e => e.Priority)
                    .HasComment("An integer where 0 is the highest priority and 10 is the default priority. Other values can be set if desired). Higher priority jobs should be processed earlier.")
                    .HasColumnName("priority");

                entity.Property(e => e.RunCount)
                    .HasComment("Number of times this task has run since we created this column. Do not use this value as gospel, as it is will not be accurate for tasks created before this column.")
                    .HasColumnName("run_count");

                entity.Property(e => e.ScheduleId)
                    .HasComment("Links to a schedule. When the schedule's \"run_next_at\" time arrives, any tasks linked to that schedule will run.")
                    .HasColumnName("schedule_id");

                entity.Property(e => e.SiteId)
                    .HasComment("Some tasks are specific to a particular site.  In such cases, this field links to the relevant site in the sites table.")
                    .HasColumnName("site_id");

                entity.Property(e => e.State)
                    .HasComment("One of 3 options for task state: 0 - active, 1 - suspended, 2 - disabled")
                    .HasColumnName("state");

                entity.Property(e => e.Subtitle)
                    .HasComment("Can be used to provide some additional information about the task")
                    .HasColumnName("subtitle");

                entity.Property(e => e.Title)
                    .HasComment("Can be used to provide some additional information about the task")
                    .HasColumnName("title");

                entity.Property(e => e.Type)
                    .HasMaxLength(255)
                    .HasComment("Identifies the specific type of task that this is. This is how the system identifies what code to execute when this task is to be run.")
                    .HasColumnName("type");

                entity.Property(e => e.UpdatedAt)
                    .HasComment("The last time this record was updated.")
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("updated_at");

                // No OnDelete is configured here, so EF's convention applies: cascade if
                // ScheduleId is required, or setting the key to null on tracked tasks if it is
                // optional.
                entity.HasOne(d => d.Schedule)
                    .WithMany(p => p.Tasks)
                    .HasForeignKey(d => d.ScheduleId)
                    .HasConstraintName("tasks_schedule_id_fkey");

                // Deleting a Site removes its tasks, both through the database constraint and for
                // task entities already tracked by the context.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Tasks)
                    .HasForeignKey(d => d.SiteId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("tasks_site_id_fkey");
            });
        }
    }
}
