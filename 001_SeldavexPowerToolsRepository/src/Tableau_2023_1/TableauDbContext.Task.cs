/*
 * Maps the Task entity onto the "tasks" table for Entity Framework Core, in one part of a partial
 * context class. ConfigureTask is private, so it only takes effect when the context calls it with
 * its ModelBuilder while the model is built. It sets column names, database comments, indexes,
 * database-side defaults and the two foreign keys to schedules and sites. The metadata shapes the
 * SQL and migrations that EF Core produces, but this code runs no queries itself.
 */
#nullable enable

using System.Diagnostics.CodeAnalysis;
// ReSharper disable InconsistentNaming
// ReSharper disable All
#pragma warning disable 8777

#region

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.Extensions.Logging;

#endregion

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Every column name is given explicitly, because EF Core would otherwise use the property
        /// names, such as ObjType, instead of the snake_case columns.
        /// </summary>
        private void ConfigureTask(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Task>(entity =>
            {
                entity.ToTable("tasks");

                // The comment is written to the table definition by migrations and does not affect
                // queries.
                entity.HasComment("Serves to connect schedules with background tasks that should be run on that schedule. The schedule is defined in the schedules table, while the task is defined by type.");

                // Column order matters: the index serves filters on obj_type alone or on obj_type
                // plus obj_id, but not efficiently on obj_id alone.
                entity.HasIndex(e => new { e.ObjType, e.ObjId }, "idx_tasks_on_obj_type_obj_id");

                entity.HasIndex(e => e.ScheduleId, "index_tasks_on_schedule_id");

                // The uniqueness is per site. For example, site 1 and site 2 may both hold luid X,
                // but a second insert of luid X for site 1 fails in the database.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "tasks_luid_sites_id_unique")
                    .IsUnique();

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("The primary key for the table.");

                // The SQL default true applies only when EF Core leaves the column out of the
                // INSERT. It does that when the property holds its CLR default value, so the
                // database then supplies true.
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

                // No offset is stored with these timestamps, so values are saved exactly as given.
                // Every caller must agree on one time basis.
                entity.Property(e => e.CreatedAt)
                    .HasColumnName("created_at")
                    .HasColumnType("timestamp without time zone")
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
                    .HasColumnName("last_success_completed_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The last time the task successfully completed.");

                // The database function runs on insert when EF Core omits the column. EF Core does
                // not generate this value on the client, so the luid is only known after the row
                // is saved.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("uuid for tasks used in the REST API");

                entity.Property(e => e.ObjId)
                    .HasColumnName("obj_id")
                    .HasComment("Some tasks are specific to a particular workbook or datasource. In such cases, the object_id is the primary key of the relevant item, in either the workbooks or datasources tables, as indicated by obj_type.");

                // HasMaxLength(255) becomes a varchar(255) column. EF Core does not check the
                // length, so a longer string is rejected by the database when the row is saved.
                entity.Property(e => e.ObjType)
                    .HasColumnName("obj_type")
                    .HasMaxLength(255)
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

                // Same 255 limit as obj_type, and the database enforces it in the same way.
                entity.Property(e => e.Type)
                    .HasColumnName("type")
                    .HasMaxLength(255)
                    .HasComment("Identifies the specific type of task that this is. This is how the system identifies what code to execute when this task is to be run.");

                entity.Property(e => e.UpdatedAt)
                    .HasColumnName("updated_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The last time this record was updated.");

                // No OnDelete is set, so EF Core's convention decides the delete behaviour. It
                // cascades if ScheduleId is required and sets the key to null if it is optional.
                entity.HasOne(d => d.Schedule)
                    .WithMany(p => p.Tasks)
                    .HasForeignKey(d => d.ScheduleId)
                    .HasConstraintName("tasks_schedule_id_fkey");

                // Deleting a site deletes its tasks in the database through the constraint. EF
                // Core also removes any of those tasks it is tracking.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Tasks)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("tasks_site_id_fkey")
                    .OnDelete(DeleteBehavior.Cascade);
            });
        }
    }
}
