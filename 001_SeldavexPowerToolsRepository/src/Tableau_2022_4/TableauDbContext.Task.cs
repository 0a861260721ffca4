/*
 * Maps the Task entity onto the PostgreSQL "tasks" table for Entity Framework Core, giving the
 * table name, the indexes, the column names, defaults and descriptions, and the links to schedules
 * and sites. All of this lives in one private method of the partial TableauDbContext, so only
 * other code in that class can apply it to a ModelBuilder. The mapping only describes the schema
 * to EF Core and does no database work itself.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using Npgsql;

using Seldavex.PowerTools.Server.Data;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal partial class TableauDbContext : DbContext
    {
        /// <inheritdoc />
        private void ConfigureTask(ModelBuilder modelBuilder)
        {
            // Task here is the entity type in scope, not System.Threading.Tasks.Task, because only
            // System and not System.Threading.Tasks is imported. The lambda runs once, while the
            // model is being built.
            modelBuilder.Entity<Task>(entity =>
            {
                entity.ToTable("tasks");

                entity.HasComment("Serves to connect schedules with background tasks that should be run on that schedule. The schedule is defined in the schedules table, while the task is defined by type.");

                // The columns are indexed in the order obj_type, obj_id. PostgreSQL can use this
                // index for a filter on obj_type alone or on both columns, but not well for a
                // filter on obj_id alone.
                entity.HasIndex(e => new { e.ObjType, e.ObjId }, "idx_tasks_on_obj_type_obj_id");

                entity.HasIndex(e => e.ScheduleId, "index_tasks_on_schedule_id");

                // The same luid may appear under different sites but only once per site.
                // PostgreSQL treats NULLs as distinct, so if site_id can be null, rows with a null
                // site_id never clash on this index.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "tasks_luid_sites_id_unique").IsUnique();

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("The primary key for the table.");

                // The database fills in true when an insert leaves the column out, and IsRequired
                // keeps the column NOT NULL.
                entity.Property(e => e.Active)
                    .IsRequired()
                    .HasColumnName("active")
                    .HasDefaultValueSql("true")
                    .HasComment("If set to false, this means that the task is inactive, implying it won't be run when the schedule triggers");

                entity.Property(e => e.Args)
                    .HasColumnName("args")
                    .HasComment("Used to pass parameters for the task, formatted as yaml.");

                entity.Property(e => e.ConsecutiveFailureCount)
                    .HasColumnName("consecutive_failure_count")
                    .HasComment("The number of times this task has failed.");

                // The column stores no offset, so the stored value carries no time zone. The same
                // holds for last_success_completed_at and updated_at.
                entity.Property(e => e.CreatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("created_at")
                    .HasComment("When this record was created.");

                entity.Property(e => e.CreatorId)
                    .HasColumnName("creator_id")
                    .HasComment("Indicates what user id is the creator of the task");

                entity.Property(e => e.HistoricalQueueTime)
                    .HasColumnName("historical_queue_time")
                    .HasComment("Stored as the historical queue time in seconds for the task, used for comparing the current queue time to the past");

                entity.Property(e => e.HistoricalRunTime)
                    .HasColumnName("historical_run_time")
                    .HasComment("Stored as the historical run time in seconds for the task, used for sorting background jobs and comparing current run time to the past");

                entity.Property(e => e.LastSuccessCompletedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("last_success_completed_at")
                    .HasComment("The last time the task successfully completed.");

                // The default is a database function call, so that function must exist in the
                // target database. The database generates the value on insert when none is
                // supplied.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("uuid for tasks used in the REST API");

                entity.Property(e => e.ObjId)
                    .HasColumnName("obj_id")
                    .HasComment("Some tasks are specific to a particular workbook or datasource. In such cases, the object_id is the primary key of the relevant item, in either the workbooks or datasources tables, as indicated by obj_type.");

                // A length limit of 255 characters applies here, and also to the type column
                // below.
                entity.Property(e => e.ObjType)
                    .HasMaxLength(255)
                    .HasColumnName("obj_type")
                    .HasComment("One of either \"Workbook\" or \"Datasource\". Used in conjuction with obj_id, as described there.");

                entity.Property(e => e.Priority)
                    .HasColumnName("priority")
                    .HasComment("An integer where 0 is the highest priority and 10 is the default priority. Other values can be set if desired). Higher priority jobs should be processed earlier.");

                entity.Property(e => e.RunCount)
                    .HasColumnName("run_count")
                    .HasComment("Number of times this task has run since we created this column. Do not use this value as gospel, as it is will not be accurate for tasks created before this column.");

                entity.Property(e => e.ScheduleId)
                    .HasColumnName("schedule_id")
                    .HasComment("Links to a schedule. When the schedule's \"run_next_at\" time arrives, any tasks linked to that schedule will run.");

                entity.Property(e => e.SiteId)
                    .HasColumnName("site_id")
                    .HasComment("Some tasks are specific to a particular site.  In such cases, this field links to the relevant site in the sites table.");

                entity.Property(e => e.State)
                    .HasColumnName("state")
                    .HasComment("One of 3 options for task state: 0 - active, 1 - suspended, 2 - disabled");

                entity.Property(e => e.Subtitle)
                    .HasColumnName("subtitle")
                    .HasComment("Can be used to provide some additional information about the task");

                entity.Property(e => e.Title)
                    .HasColumnName("title")
                    .HasComment("Can be used to provide some additional information about the task");

                entity.Property(e => e.Type)
                    .HasMaxLength(255)
                    .HasColumnName("type")
                    .HasComment("Identifies the specific type of task that this is. This is how the system identifies what code to execute when this task is to be run.");

                entity.Property(e => e.UpdatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("updated_at")
                    .HasComment("The last time this record was updated.");

                // No OnDelete is set here, so EF Core's convention decides what happens on delete.
                // It cascades if ScheduleId is required and sets the key to null if it is
                // optional.
                entity.HasOne(d => d.Schedule)
                    .WithMany(p => p.Tasks)
                    .HasForeignKey(d => d.ScheduleId)
                    .HasConstraintName("tasks_schedule_id_fkey");

                // Deleting a site also deletes its tasks. EF Core applies this to tasks the
                // context is tracking, and a schema created from this model adds ON DELETE CASCADE
                // to tasks_site_id_fkey.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Tasks)
                    .HasForeignKey(d => d.SiteId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("tasks_site_id_fkey");
            });
        }
    }
}
