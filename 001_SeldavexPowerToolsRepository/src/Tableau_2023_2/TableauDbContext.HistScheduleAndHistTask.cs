/*
 * Builds the Entity Framework Core model for two history tables that keep a snapshot of a schedule
 * or a task as it was when an event happened. A single private method receives the ModelBuilder
 * and sets each entity's table name, database comments, index, column names and, for schedules
 * only, the link back to the live row. The model is only affected if this runs while the context's
 * model is being built.
 */
#nullable disable
using System;
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2023_2;

internal partial class TableauDbContext : DbContext
{
    /// <summary>
    /// The two blocks configure different entity types and no relationship joins them here, so
    /// swapping their order changes nothing.
    /// </summary>
    private void ConfigureHistScheduleAndHistTask(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<HistSchedule>(entity =>
        {
            entity.ToTable("hist_schedules");

            // HasComment only writes descriptive text into the schema as a table or column
            // comment; it has no effect on queries or validation.
            entity.HasComment("Records the most useful information about a schedule that was relevant at the time of the event (see schedules table).");

            // Indexing schedule_id speeds lookups of all history rows for one schedule and backs
            // the foreign key configured at the end of this block.
            entity.HasIndex(e => e.ScheduleId, "index_schedule_id");

            entity.Property(e => e.Id)
                .HasComment("Primary key for this record.")
                .HasColumnName("id");
            // Each day of the month is one bit, lowest bit first. For example, a stored value of 5
            // is binary 101, which selects the 1st and the 3rd.
            entity.Property(e => e.DayOfMonthMask)
                .HasComment("Indicates which day of the month this schedule will run. The information is encoded in the given integer. To interpret it, convert the integer to binary. The days of the month correspond to 1st : 1, 2nd: 10, 3rd: 100, 4th: 1000, 5th: 10000, etc.")
                .HasColumnName("day_of_month_mask");
            // Uses the same bit scheme as the month mask, starting with Sunday at the lowest bit.
            // For example, 34 is binary 100010, which selects Monday and Friday.
            entity.Property(e => e.DayOfWeekMask)
                .HasComment("Indicates which day of the week this schedule will run. The information is encoded in the given integer. To interpret it, convert the integer to binary. The days of the week correspond to Sunday : 1, Monday : 10, Tuesday : 100, Wednesday : 1000, Thursday : 10000, Friday : 100000, Saturday : 1000000.")
                .HasColumnName("day_of_week_mask");
            entity.Property(e => e.EndAtMinute)
                .HasComment("The minute following the start of the designated time period implied schedule_type, at which the schedule should stop triggering.")
                .HasColumnName("end_at_minute");
            // The column stores no time zone offset, so all code reading and writing it must agree
            // on which zone the value means.
            entity.Property(e => e.EndScheduleAt)
                .HasComment("Used to indicate a point in time, after which the schedule should never trigger.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("end_schedule_at");
            entity.Property(e => e.IsSerial)
                .HasComment("Set to true if the schedule must be run serially with other jobs in the same serial collection.")
                .HasColumnName("is_serial");
            entity.Property(e => e.MinuteInterval)
                .HasComment("Once the schedule triggers, it will retrigger at this interval during the time period implied by the schedule_type or until end_at_minute, or end_schedule_at.")
                .HasColumnName("minute_interval");
            entity.Property(e => e.Name)
                .HasComment("A schedule can be given a name, which is stored here.")
                .HasColumnName("name");
            entity.Property(e => e.Priority)
                .HasComment("Priority can range from 1 to 100, with lower values corresponding to higher priority.")
                .HasColumnName("priority");
            entity.Property(e => e.ScheduleId)
                .HasComment("A foreign key reference to an entry in the schedules table. This could be NULL if the matching record in the schedules table was deleted since this record was created.")
                .HasColumnName("schedule_id");
            entity.Property(e => e.ScheduleType)
                .HasComment("One of 0 (Hourly), 1 (Daily), 2 (Weekly), 3 (Monthly).")
                .HasColumnName("schedule_type");
            entity.Property(e => e.ScheduledAction)
                .HasComment("Used to classify schedules into one of two categories: 0 (Extract related) 1 (Subscription related)")
                .HasColumnName("scheduled_action");
            // For example, 90 on a daily schedule means 01:30, while 15 on an hourly schedule
            // means a quarter past each hour.
            entity.Property(e => e.StartAtMinute)
                .HasComment("The minute following the start of the designated time period implied by the schedule_type. For example, for a daily schedule, this would be number of minutes past midnight at the start of the day. For hourly, it would be the number of minutes past the beginning of the hour.")
                .HasColumnName("start_at_minute");

            // With SetNull, deleting a schedule keeps its history rows and clears their
            // ScheduleId, so ScheduleId must stay nullable for the delete to succeed.
            entity.HasOne(d => d.Schedule).WithMany(p => p.HistSchedules)
                .HasForeignKey(d => d.ScheduleId)
                .OnDelete(DeleteBehavior.SetNull)
                .HasConstraintName("hist_schedules_schedule_id_fkey");
        });

        // No relationship is configured for HistTask in this block, so TaskId is mapped here only
        // as an indexed column.
        modelBuilder.Entity<HistTask>(entity =>
        {
            entity.ToTable("hist_tasks");

            entity.HasComment("Records the most useful information about a task that was relevant at the time of the event (see tasks table).");

            entity.HasIndex(e => e.TaskId, "index_task_id");

            entity.Property(e => e.Id)
                .HasComment("Primary key for this record.")
                .HasColumnName("id");
            // This scale differs from HistSchedule.Priority, which runs from 1 to 100. Values from
            // the two tables should not be compared directly.
            entity.Property(e => e.Priority)
                .HasComment("An integer where 0 is the highest priority and 10 is the default priority. Other values can be set if desired). Higher priority jobs should be processed earlier.")
                .HasColumnName("priority");
            entity.Property(e => e.State)
                .HasComment("State of the task. 0 - active, 1 - suspended, 2 - disabled.")
                .HasColumnName("state");
            entity.Property(e => e.TaskId)
                .HasComment("A foreign key reference to an entry in the tasks table. This could be NULL if the matching record in the tasks table was deleted since this record was created.")
                .HasColumnName("task_id");
            entity.Property(e => e.Type)
                .HasComment("Identifies the specific type of task that this is. This is how the system identifies what code to execute when this task is to be run.")
                .HasColumnName("type");
        });
    }
}
