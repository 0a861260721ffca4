/*
 * Maps the Task entity onto the PostgreSQL-style "tasks" table for this TableauDbContext: table
 * and column names, schema comments, indexes, database defaults and the links to Schedule and
 * Site. Everything happens inside ConfigureTask, which only records configuration on the
 * ModelBuilder passed in, so it has an effect only while the context's model is being built.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2021_1
{
    internal partial class TableauDbContext : DbContext
    {
        private void ConfigureTask(ModelBuilder modelBuilder)
        {
            // Task here is the entity class with ScheduleId, Luid and the other properties used
            // below, not the threading type.
            modelBuilder.Entity<Task>(entity =>
            {
                entity.ToTable("tasks");

                // Table and column comments become part of the schema only when EF creates or
                // migrates the database; queries ignore them.
                entity.HasComment("Serves to connect schedules with background tasks that should be run on that schedule. The schedule is defined in the schedules table, while the task is defined by type.");

                // Gives the schedule_id lookup index an explicit name so it matches the existing
                // database and serves the schedule foreign key below.
                entity.HasIndex(e => e.ScheduleId, "index_tasks_on_schedule_id");

                // Makes luid unique within a site rather than globally. In PostgreSQL, NULLs count
                // as distinct in a unique index, so if SiteId is nullable, rows without a site are
                // not checked against each other.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "tasks_luid_sites_id_unique")
                    .IsUnique();

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("The primary key for the table.");

                // The default applies only when the insert leaves the column out. If Active is a
                // plain bool, EF treats false as "not set", so the database stores true instead of
                // the false the code assigned.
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

                // The column keeps no offset, so stored values come back exactly as written, and
                // every writer must use the same time basis; the same holds for the other two
                // timestamp columns.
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

                // When no value is supplied, the database function fills luid on insert. Because
                // luid is part of the unique site index, a duplicate value set in code fails the
                // insert.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("uuid for tasks used in the REST API");

                entity.Property(e => e.ObjId)
                    .HasColumnName("obj_id")
                    .HasComment("Some tasks are specific to a particular workbook or datasource. In such cases, the object_id is the primary key of the relevant item, in either the workbooks or datasources tables, as indicated by obj_type.");

                // Limits obj_type to 255 characters, and type below has the same limit; longer
                // strings are rejected by the database, not by EF.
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

                // State is an integer code kept apart from the Active flag, so the two can
                // disagree, for example Active true with State 2.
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

                // No delete behaviour is set here, so EF's convention for this relationship
                // applies, unlike the cascade on the site link below.
                entity.HasOne(d => d.Schedule)
                    .WithMany(p => p.Tasks)
                    .HasForeignKey(d => d.ScheduleId)
                    .HasConstraintName("tasks_schedule_id_fkey");

                // Deleting a site also deletes its tasks, both in the database schema EF generates
                // and for tracked Task entities when SaveChanges runs.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Tasks)
                    .HasForeignKey(d => d.SiteId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("tasks_site_id_fkey");
            });
        }
    }
}
