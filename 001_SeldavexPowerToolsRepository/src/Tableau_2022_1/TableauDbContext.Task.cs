/*
 * Maps the Task entity onto the PostgreSQL "tasks" table in the Entity Framework Core model,
 * covering table and column names, column types, database defaults, indexes, database comments and
 * the foreign keys to Schedule and Site. ConfigureTask puts all of this inside one Entity<Task>
 * callback and then calls the partial hook OnModelCreatingTaskPartialEnd. Because the hook runs
 * last, anything it sets on the same entity overrides the settings here.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2022_1
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Takes the shared ModelBuilder and changes only the Task entity's configuration. It
        /// returns nothing and does all of its work through the builder.
        /// </summary>
        private void ConfigureTask(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Task>(entity =>
            {
                entity.ToTable("tasks");

                // HasComment strings are stored as database comments on the table or column when
                // the schema is created from this model. They have no effect on queries or
                // validation.
                entity.HasComment("Serves to connect schedules with background tasks that should be run on that schedule. The schedule is defined in the schedules table, while the task is defined by type.");

                // The composite index is ordered ObjType then ObjId, so it can serve lookups on
                // ObjType alone or on both columns, but not on ObjId alone.
                entity.HasIndex(e => new { e.ObjType, e.ObjId }, "idx_tasks_on_obj_type_obj_id");

                entity.HasIndex(e => e.ScheduleId, "index_tasks_on_schedule_id");

                // Uniqueness covers the pair (SiteId, Luid), so the same Luid may appear under
                // different sites but only once within one site.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "tasks_luid_sites_id_unique")
                    .IsUnique();

                // Only the column name and comment are set here. Key and value-generation
                // behaviour for Id comes from EF Core conventions.
                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("The primary key for the table.");

                // The database default "true" applies only when an INSERT leaves the column out.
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

                // "timestamp without time zone" stores no offset, so CreatedAt,
                // LastSuccessCompletedAt and UpdatedAt are saved and read back exactly as given,
                // whatever their DateTimeKind.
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

                // The database computes this default when the INSERT omits luid. The value is then
                // covered by the per-site unique index declared above.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("uuid for tasks used in the REST API");

                entity.Property(e => e.ObjId)
                    .HasColumnName("obj_id")
                    .HasComment("Some tasks are specific to a particular workbook or datasource. In such cases, the object_id is the primary key of the relevant item, in either the workbooks or datasources tables, as indicated by obj_type.");

                // HasMaxLength(255) limits obj_type to 255 characters. The allowed values named in
                // the comment are not enforced by this mapping.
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

                // Type has the same 255-character limit as ObjType.
                entity.Property(e => e.Type)
                    .HasMaxLength(255)
                    .HasColumnName("type")
                    .HasComment("Identifies the specific type of task that this is. This is how the system identifies what code to execute when this task is to be run.");

                entity.Property(e => e.UpdatedAt)
                    .HasColumnName("updated_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The last time this record was updated.");

                // This relationship has no OnDelete, unlike the Site relationship below, so EF
                // Core's convention applies: cascade if ScheduleId is required, client-set-null if
                // it is optional.
                entity.HasOne(d => d.Schedule)
                    .WithMany(p => p.Tasks)
                    .HasForeignKey(d => d.ScheduleId)
                    .HasConstraintName("tasks_schedule_id_fkey");

                // Cascade means deleting a Site also deletes its tasks, both in the database and
                // among the tasks the context is tracking.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Tasks)
                    .HasForeignKey(d => d.SiteId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("tasks_site_id_fkey");
            });

            // This runs only after the Entity<Task> callback has finished, so a hook
            // implementation sees the full configuration above and can change it.
            OnModelCreatingTaskPartialEnd(modelBuilder);
        }

        /// <summary>
        /// This is a partial void method, so it is implicitly private and has no body here. If no
        /// part of the class implements it, the compiler removes the call above.
        /// </summary>
        partial void OnModelCreatingTaskPartialEnd(ModelBuilder modelBuilder);
    }
}
