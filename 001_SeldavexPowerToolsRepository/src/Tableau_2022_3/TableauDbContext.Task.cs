/*
 * Maps the Task entity onto the "tasks" table with Entity Framework Core by naming each column,
 * attaching database comments, declaring three indexes, supplying server-side defaults and linking
 * each task to a schedule and a site. ConfigureTask receives the context's ModelBuilder and
 * registers everything inside one Entity<Task> callback, so the mapping takes effect only when
 * that method runs while the model is being built.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3;

internal partial class TableauDbContext : DbContext
{
    /// <summary>
    /// Adds no state to the context; its only effect is on the ModelBuilder passed in, so it must
    /// be called before the model is finalized.
    /// </summary>
    private void ConfigureTask(ModelBuilder modelBuilder)
    {
        // Task resolves to the entity type declared in this namespace, because types in the
        // enclosing namespace take precedence over types brought in by using directives.
        modelBuilder.Entity<Task>(entity =>
        {
            entity.ToTable("tasks");

            entity.HasComment("Serves to connect schedules with background tasks that should be run on that schedule. The schedule is defined in the schedules table, while the task is defined by type.");

            // The composite index lists ObjType before ObjId, so it serves lookups by type alone
            // or by type and id together, but not by ObjId alone.
            entity.HasIndex(e => new { e.ObjType, e.ObjId }, "idx_tasks_on_obj_type_obj_id");

            entity.HasIndex(e => e.ScheduleId, "index_tasks_on_schedule_id");

            // Uniqueness is per site: the same Luid may appear under two different SiteId values,
            // and in PostgreSQL rows whose SiteId is null are not treated as duplicates of each
            // other.
            entity.HasIndex(e => new { e.SiteId, e.Luid }, "tasks_luid_sites_id_unique").IsUnique();

            entity.Property(e => e.Id)
                .HasComment("The primary key for the table.")
                .HasColumnName("id");

            // IsRequired makes the column non-nullable, and the database supplies true when an
            // insert omits the column.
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

            // "timestamp without time zone" stores no offset, so the value is saved exactly as
            // written and any time zone or DateTime kind is lost on the round trip.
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

            // Stored without time zone, like CreatedAt, so readers must agree on the reference
            // zone.
            entity.Property(e => e.LastSuccessCompletedAt)
                .HasComment("The last time the task successfully completed.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("last_success_completed_at");

            // The database function fills Luid when an insert does not provide it, and the unique
            // index above then rejects a repeated value within the same site.
            entity.Property(e => e.Luid)
                .HasDefaultValueSql("generate_uuid_safer()")
                .HasComment("uuid for tasks used in the REST API")
                .HasColumnName("luid");

            entity.Property(e => e.ObjId)
                .HasComment("Some tasks are specific to a particular workbook or datasource. In such cases, the object_id is the primary key of the relevant item, in either the workbooks or datasources tables, as indicated by obj_type.")
                .HasColumnName("obj_id");

            // The 255 limit bounds the text column, and obj_id is interpreted according to the
            // value stored here.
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

            // Stored without time zone, like CreatedAt and LastSuccessCompletedAt.
            entity.Property(e => e.UpdatedAt)
                .HasComment("The last time this record was updated.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("updated_at");

            // No OnDelete is given here, so Entity Framework's default delete behavior for this
            // link applies, and that default depends on whether ScheduleId is nullable.
            entity.HasOne(d => d.Schedule)
                .WithMany(p => p.Tasks)
                .HasForeignKey(d => d.ScheduleId)
                .HasConstraintName("tasks_schedule_id_fkey");

            // Cascade means deleting a site also deletes its task rows through the
            // tasks_site_id_fkey constraint.
            entity.HasOne(d => d.Site)
                .WithMany(p => p.Tasks)
                .HasForeignKey(d => d.SiteId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("tasks_site_id_fkey");
        });
    }
}
