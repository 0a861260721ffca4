/*
 * Maps the Task entity onto the "tasks" table for Entity Framework Core, setting its table
 * comment, two indexes, the column name, type, default and comment for each property, and its
 * links to Schedule and Site. ConfigureTask is a private part of the partial TableauDbContext, so
 * none of this mapping applies until it is called with the context's ModelBuilder while the model
 * is being built.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Adds every setting to the builder it is given and returns nothing, so the Task mapping
        /// depends on this call reaching that builder during model creation.
        /// </summary>
        private void ConfigureTask(ModelBuilder modelBuilder)
        {
            {
                modelBuilder.Entity<Task>(entity =>
                {
                    entity.ToTable("tasks");

                    entity.HasComment("Serves to connect schedules with background tasks that should be run on that schedule. The schedule is defined in the schedules table, while the task is defined by type.");

                    // A non-unique index on schedule_id speeds up finding all tasks tied to one
                    // schedule; the name must match the database index so the model and schema
                    // agree.
                    entity.HasIndex(e => e.ScheduleId, "index_tasks_on_schedule_id");

                    // Uniqueness covers the pair, not luid alone: the same luid may appear under
                    // site 1 and site 2, but a second row with that luid and site 1 is rejected.
                    entity.HasIndex(e => new { e.SiteId, e.Luid }, "tasks_luid_sites_id_unique")
                        .IsUnique();

                    entity.Property(e => e.Id)
                        .HasColumnName("id")
                        .HasComment("The primary key for the table.");

                    // The database fills in true only when an insert leaves this column out; a
                    // value sent by the insert is stored as given.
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

                    // Stored with no time zone, so a value comes back without offset information
                    // and every writer must use the same zone for comparisons to hold.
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

                    // The luid is produced on the server by the generate_uuid_safer() function
                    // when an insert omits it, so new rows get one without client code supplying
                    // it.
                    entity.Property(e => e.Luid)
                        .HasColumnName("luid")
                        .HasDefaultValueSql("generate_uuid_safer()")
                        .HasComment("uuid for tasks used in the REST API");

                    // No relationship is set up for obj_id in this mapping, so the model ties it
                    // to neither table; it can only be read together with obj_type.
                    entity.Property(e => e.ObjId)
                        .HasColumnName("obj_id")
                        .HasComment("Some tasks are specific to a particular workbook or datasource. In such cases, the object_id is the primary key of the relevant item, in either the workbooks or datasources tables, as indicated by obj_type.");

                    // A maximum length of 255 is part of the model, so longer strings are limited
                    // by the column the schema gives it.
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

                    // The integer is mapped with no conversion, so code reads and writes the raw
                    // codes 0, 1 and 2 directly.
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
                        .HasColumnName("type")
                        .HasMaxLength(255)
                        .HasComment("Identifies the specific type of task that this is. This is how the system identifies what code to execute when this task is to be run.");

                    entity.Property(e => e.UpdatedAt)
                        .HasColumnName("updated_at")
                        .HasColumnType("timestamp without time zone")
                        .HasComment("The last time this record was updated.");

                    // No delete behavior is set on this link, so Entity Framework Core's
                    // convention decides what happens to tasks when their schedule is deleted.
                    entity.HasOne(d => d.Schedule)
                        .WithMany(p => p.Tasks)
                        .HasForeignKey(d => d.ScheduleId)
                        .HasConstraintName("tasks_schedule_id_fkey");

                    // Cascade means deleting a site also removes its tasks, both for tracked
                    // entities in the context and through the foreign key constraint in the
                    // database.
                    entity.HasOne(d => d.Site)
                        .WithMany(p => p.Tasks)
                        .HasForeignKey(d => d.SiteId)
                        .OnDelete(DeleteBehavior.Cascade)
                        .HasConstraintName("tasks_site_id_fkey");
                });
            }
        }
    }
}
