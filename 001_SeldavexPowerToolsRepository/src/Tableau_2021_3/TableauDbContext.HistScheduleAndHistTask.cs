/*
 * Maps two history entities onto the hist_schedules and hist_tasks tables in the Entity Framework
 * Core model. Each entity is set up by one lambda that names its table, attaches table and column
 * comments, and adds an index on the id it copies from the live row. Only the schedule history
 * gets a configured relationship, and that relationship keeps history rows when their source
 * schedule is deleted. The method only changes the ModelBuilder it is given, so it has an effect
 * only while the context's model is being built.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Private and takes the caller's ModelBuilder, so it only adds configuration to that
        /// builder and returns nothing; calling it twice reapplies the same settings to the same
        /// entity types.
        /// </summary>
        private void ConfigureHistScheduleAndHistTask(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<HistSchedule>(entity =>
            {
                // Column and table names are set explicitly, so renaming a C# property does not
                // rename its snake_case column.
                entity.ToTable("hist_schedules");

                // HasComment only stores text in the model, where schema generation can write it
                // as a database comment; it does not change queries or validation.
                entity.HasComment("Records the most useful information about a schedule that was relevant at the time of the event (see schedules table).");

                // The index name is fixed, so generated schema keeps the name index_schedule_id.
                entity.HasIndex(e => e.ScheduleId, "index_schedule_id");

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for this record.");

                // Each day sets one bit of the integer, counting up from the lowest bit. For
                // example, a value of 5 (binary 101) means the 1st and 3rd of the month.
                entity.Property(e => e.DayOfMonthMask)
                    .HasColumnName("day_of_month_mask")
                    .HasComment("Indicates which day of the month this schedule will run. The information is encoded in the given integer. To interpret it, convert the integer to binary. The days of the month correspond to 1st : 1, 2nd: 10, 3rd: 100, 4th: 1000, 5th: 10000, etc.");

                // Worked with the listed bits, Monday plus Wednesday is 2 + 8 = 10 (binary 1010).
                entity.Property(e => e.DayOfWeekMask)
                    .HasColumnName("day_of_week_mask")
                    .HasComment("Indicates which day of the week this schedule will run. The information is encoded in the given integer. To interpret it, convert the integer to binary. The days of the week correspond to Sunday : 1, Monday : 10, Tuesday : 100, Wednesday : 1000, Thursday : 10000, Friday : 100000, Saturday : 1000000.");

                entity.Property(e => e.EndAtMinute)
                    .HasColumnName("end_at_minute")
                    .HasComment("The minute following the start of the designated time period implied schedule_type, at which the schedule should stop triggering.");

                // The column type string goes to the provider unchanged, so stored values carry no
                // offset and readers must agree on the zone.
                entity.Property(e => e.EndScheduleAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("end_schedule_at")
                    .HasComment("Used to indicate a point in time, after which the schedule should never trigger.");

                entity.Property(e => e.IsSerial)
                    .HasColumnName("is_serial")
                    .HasComment("Set to true if the schedule must be run serially with other jobs in the same serial collection.");

                entity.Property(e => e.MinuteInterval)
                    .HasColumnName("minute_interval")
                    .HasComment("Once the schedule triggers, it will retrigger at this interval during the time period implied by the schedule_type or until end_at_minute, or end_schedule_at.");

                entity.Property(e => e.Name)
                    .HasColumnName("name")
                    .HasComment("A schedule can be given a name, which is stored here.");

                entity.Property(e => e.Priority)
                    .HasColumnName("priority")
                    .HasComment("Priority can range from 1 to 100, with lower values corresponding to higher priority.");

                entity.Property(e => e.ScheduleId)
                    .HasColumnName("schedule_id")
                    .HasComment("A foreign key reference to an entry in the schedules table. This could be NULL if the matching record in the schedules table was deleted since this record was created.");

                entity.Property(e => e.ScheduleType)
                    .HasColumnName("schedule_type")
                    .HasComment("One of 0 (Hourly), 1 (Daily), 2 (Weekly), 3 (Monthly).");

                entity.Property(e => e.ScheduledAction)
                    .HasColumnName("scheduled_action")
                    .HasComment("Used to classify schedules into one of two categories: 0 (Extract related) 1 (Subscription related)");

                entity.Property(e => e.StartAtMinute)
                    .HasColumnName("start_at_minute")
                    .HasComment("The minute following the start of the designated time period implied by the schedule_type. For example, for a daily schedule, this would be number of minutes past midnight at the start of the day. For hourly, it would be the number of minutes past the beginning of the hour.");

                // SetNull means deleting a schedule clears ScheduleId on its history rows instead
                // of deleting them, which is why that column can be NULL.
                entity.HasOne(d => d.Schedule)
                    .WithMany(p => p.HistSchedules)
                    .HasForeignKey(d => d.ScheduleId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("hist_schedules_schedule_id_fkey");
            });

            // Unlike the schedule block, this one sets up no navigation or delete behaviour for
            // TaskId; only its index and column name are set.
            modelBuilder.Entity<HistTask>(entity =>
            {
                entity.ToTable("hist_tasks");

                entity.HasComment("Records the most useful information about a task that was relevant at the time of the event (see tasks table).");

                // The index name is fixed as index_task_id, matching the naming used for
                // index_schedule_id.
                entity.HasIndex(e => e.TaskId, "index_task_id");

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for this record.");

                // The priority scale here differs from schedule priority, where a lower value also
                // means higher priority but the range is 1 to 100.
                entity.Property(e => e.Priority)
                    .HasColumnName("priority")
                    .HasComment("An integer where 0 is the highest priority and 10 is the default priority. Other values can be set if desired). Higher priority jobs should be processed earlier.");

                entity.Property(e => e.State)
                    .HasColumnName("state")
                    .HasComment("State of the task. 0 - active, 1 - suspended, 2 - disabled.");

                entity.Property(e => e.TaskId)
                    .HasColumnName("task_id")
                    .HasComment("A foreign key reference to an entry in the tasks table. This could be NULL if the matching record in the tasks table was deleted since this record was created.");

                // Only the column name and comment are set here, so no conversion or check is
                // applied to the stored type value.
                entity.Property(e => e.Type)
                    .HasColumnName("type")
                    .HasComment("Identifies the specific type of task that this is. This is how the system identifies what code to execute when this task is to be run.");
            });

        }
    }
}
