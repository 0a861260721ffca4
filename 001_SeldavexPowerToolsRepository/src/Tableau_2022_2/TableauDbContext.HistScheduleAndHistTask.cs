/*
 * Maps two history tables, hist_schedules and hist_tasks, onto the HistSchedule and HistTask
 * entities for Entity Framework Core. It sets each table's name, column names, database comments
 * and a named index, and links each history schedule row to its live schedule. The configuration
 * method receives the ModelBuilder and applies everything to it, so it only takes effect while the
 * model is being built.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Repository.Tableau_2022_2;

internal partial class TableauDbContext : DbContext
{
  /// <summary>
  /// The two Entity blocks are independent, since neither configuration refers to the other entity,
  /// so their order here does not matter.
  /// </summary>
  private void ConfigureHistScheduleAndHistTask(ModelBuilder modelBuilder)
  {
    //hist_schedules
    modelBuilder.Entity<HistSchedule>(entity =>
    {
      entity.ToTable("hist_schedules");
      // HasComment only writes a comment into the generated database schema; it has no effect on
      // queries or tracking.
      entity.HasComment("Records the most useful information about a schedule that was relevant at the time of the event (see schedules table).");

      // Naming the index explicitly keeps the schema name fixed as index_schedule_id, and it
      // speeds lookups of history rows by schedule.
      entity.HasIndex(e => e.ScheduleId, "index_schedule_id");

      entity.Property(e => e.Id)
          .HasComment("Primary key for this record.")
          .HasColumnName("id");
      // Per the column comment's encoding, a stored value of 5 is binary 101, which means the 1st
      // and 3rd of the month.
      entity.Property(e => e.DayOfMonthMask)
          .HasComment("Indicates which day of the month this schedule will run. The information is encoded in the given integer. To interpret it, convert the integer to binary. The days of the month correspond to 1st : 1, 2nd: 10, 3rd: 100, 4th: 1000, 5th: 10000, etc.")
          .HasColumnName("day_of_month_mask");
      // Using the same encoding, 65 is binary 1000001, which means Sunday and Saturday.
      entity.Property(e => e.DayOfWeekMask)
          .HasComment("Indicates which day of the week this schedule will run. The information is encoded in the given integer. To interpret it, convert the integer to binary. The days of the week correspond to Sunday : 1, Monday : 10, Tuesday : 100, Wednesday : 1000, Thursday : 10000, Friday : 100000, Saturday : 1000000.")
          .HasColumnName("day_of_week_mask");
      entity.Property(e => e.EndAtMinute)
          .HasComment("The minute following the start of the designated time period implied schedule_type, at which the schedule should stop triggering.")
          .HasColumnName("end_at_minute");
      // The column type stores no offset, so values come back without zone information, and
      // writers must agree on which zone they use.
      entity.Property(e => e.EndScheduleAt)
          .HasColumnType("timestamp without time zone")
          .HasComment("Used to indicate a point in time, after which the schedule should never trigger.")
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
      // In this table a lower value means higher priority, on a scale from 1 to 100, which is not
      // the scale hist_tasks uses.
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
      // For example, a daily schedule that starts at 02:30 stores 150.
      entity.Property(e => e.StartAtMinute)
          .HasComment("The minute following the start of the designated time period implied by the schedule_type. For example, for a daily schedule, this would be number of minutes past midnight at the start of the day. For hourly, it would be the number of minutes past the beginning of the hour.")
          .HasColumnName("start_at_minute");

      // With SetNull, deleting a schedule keeps its history rows and clears their schedule_id.
      // This is why ScheduleId must stay nullable.
      entity.HasOne(d => d.Schedule).WithMany(p => p.HistSchedules)
          .HasForeignKey(d => d.ScheduleId)
          .OnDelete(DeleteBehavior.SetNull)
          .HasConstraintName("hist_schedules_schedule_id_fkey");
    });

    //hist_tasks
    modelBuilder.Entity<HistTask>(entity =>
    {
      entity.ToTable("hist_tasks");
      entity.HasComment("Records the most useful information about a task that was relevant at the time of the event (see tasks table).");

      entity.HasIndex(e => e.TaskId, "index_task_id");

      entity.Property(e => e.Id)
          .HasComment("Primary key for this record.")
          .HasColumnName("id");
      // This scale differs from hist_schedules: 0 is the highest priority and 10 is the default.
      entity.Property(e => e.Priority)
          .HasComment("An integer where 0 is the highest priority and 10 is the default priority. Other values can be set if desired). Higher priority jobs should be processed earlier.")
          .HasColumnName("priority");
      // The state is stored as a plain integer code, not as an enum mapping.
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
