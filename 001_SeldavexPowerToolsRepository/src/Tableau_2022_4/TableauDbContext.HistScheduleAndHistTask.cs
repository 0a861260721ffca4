/*
 * Maps two history entities, HistSchedule and HistTask, onto the PostgreSQL tables hist_schedules
 * and hist_tasks for Entity Framework Core. For each entity it sets the column names, attaches
 * database comments and adds a named index on the column that points back to the live record. Only
 * the schedule mapping declares a relationship: the history rows may outlive the schedule they
 * describe. The method only registers configuration on the builder it receives, so it has effect
 * only when called while the model is being built.
 */
using Microsoft.EntityFrameworkCore;
using System;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal partial class TableauDbContext : Microsoft.EntityFrameworkCore.DbContext
    {
        /// <summary>
        /// Adds both entity mappings to the given builder; the two blocks are independent, so their
        /// order does not matter.
        /// </summary>
        private void ConfigureHistScheduleAndHistTask(Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<HistSchedule>(entity =>
            {
                entity.ToTable("hist_schedules");

                entity.HasComment("Records the most useful information about a schedule that was relevant at the time of the event (see schedules table).");

                // The index is non-unique because IsUnique is not called, so many history rows can
                // share one schedule_id.
                entity.HasIndex(e => e.ScheduleId, "index_schedule_id");

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for this record.");

                // Worked example: a stored value of 5 is binary 101, meaning the schedule runs on
                // the 1st and 3rd of the month.
                entity.Property(e => e.DayOfMonthMask)
                    .HasColumnName("day_of_month_mask")
                    .HasComment("Indicates which day of the month this schedule will run. The information is encoded in the given integer. To interpret it, convert the integer to binary. The days of the month correspond to 1st : 1, 2nd: 10, 3rd: 100, 4th: 1000, 5th: 10000, etc.");

                // Worked example: 34 is binary 100010, which sets the Monday (10) and Friday
                // (100000) bits.
                entity.Property(e => e.DayOfWeekMask)
                    .HasColumnName("day_of_week_mask")
                    .HasComment("Indicates which day of the week this schedule will run. The information is encoded in the given integer. To interpret it, convert the integer to binary. The days of the week correspond to Sunday : 1, Monday : 10, Tuesday : 100, Wednesday : 1000, Thursday : 10000, Friday : 100000, Saturday : 1000000.");

                entity.Property(e => e.EndAtMinute)
                    .HasColumnName("end_at_minute")
                    .HasComment("The minute following the start of the designated time period implied schedule_type, at which the schedule should stop triggering.");

                // The column stores no offset, so a reader must know which clock the writer used;
                // values are not converted on the way in or out.
                entity.Property(e => e.EndScheduleAt)
                    .HasColumnName("end_schedule_at")
                    .HasColumnType("timestamp without time zone")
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

                // Schedule priority runs from 1 to 100, which differs from the task priority scale
                // below, so the two should not be compared directly.
                entity.Property(e => e.Priority)
                    .HasColumnName("priority")
                    .HasComment("Priority can range from 1 to 100, with lower values corresponding to higher priority.");

                entity.Property(e => e.ScheduleId)
                    .HasColumnName("schedule_id")
                    .HasComment("A foreign key reference to an entry in the schedules table. This could be NULL if the matching record in the schedules table was deleted since this record was created.");

                // The type is a plain integer with no enum conversion configured, so values
                // outside 0 to 3 are not rejected here.
                entity.Property(e => e.ScheduleType)
                    .HasColumnName("schedule_type")
                    .HasComment("One of 0 (Hourly), 1 (Daily), 2 (Weekly), 3 (Monthly).");

                entity.Property(e => e.ScheduledAction)
                    .HasColumnName("scheduled_action")
                    .HasComment("Used to classify schedules into one of two categories: 0 (Extract related) 1 (Subscription related)");

                // Worked example: a daily schedule starting at 02:30 stores 2 × 60 + 30 = 150.
                entity.Property(e => e.StartAtMinute)
                    .HasColumnName("start_at_minute")
                    .HasComment("The minute following the start of the designated time period implied by the schedule_type. For example, for a daily schedule, this would be number of minutes past midnight at the start of the day. For hourly, it would be the number of minutes past the beginning of the hour.");

                // With SetNull, deleting a schedule clears schedule_id on its history rows instead
                // of deleting them, so ScheduleId must be nullable.
                entity.HasOne(d => d.Schedule)
                    .WithMany(p => p.HistSchedules)
                    .HasForeignKey(d => d.ScheduleId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("hist_schedules_schedule_id_fkey");
            });

            // Unlike the schedule block, this block declares no relationship for TaskId, only its
            // column and index.
            modelBuilder.Entity<HistTask>(entity =>
            {
                entity.ToTable("hist_tasks");

                entity.HasComment("Records the most useful information about a task that was relevant at the time of the event (see tasks table).");

                entity.HasIndex(e => e.TaskId, "index_task_id");

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for this record.");

                // Here 0 is the highest priority and the default is 10, unlike the 1 to 100
                // schedule scale above.
                entity.Property(e => e.Priority)
                    .HasColumnName("priority")
                    .HasComment("An integer where 0 is the highest priority and 10 is the default priority. Other values can be set if desired). Higher priority jobs should be processed earlier.");

                // State is stored as a raw integer; only 0, 1 and 2 are described.
                entity.Property(e => e.State)
                    .HasColumnName("state")
                    .HasComment("State of the task. 0 - active, 1 - suspended, 2 - disabled.");

                entity.Property(e => e.TaskId)
                    .HasColumnName("task_id")
                    .HasComment("A foreign key reference to an entry in the tasks table. This could be NULL if the matching record in the tasks table was deleted since this record was created.");

                entity.Property(e => e.Type)
                    .HasColumnName("type")
                    .HasComment("Identifies the specific type of task that this is. This is how the system identifies what code to execute when this task is to be run.");
            });
        }
    }
}
