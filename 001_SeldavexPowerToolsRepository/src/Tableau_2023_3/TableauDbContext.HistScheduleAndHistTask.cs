/*
 * Maps two history entities onto the hist_schedules and hist_tasks tables through Entity Framework
 * Core's fluent API, giving each property a snake_case column name and a stored database comment.
 * Each configuration method works only on the EntityTypeBuilder passed in by the caller and keeps
 * no state of its own, so the two can be called in either order. Schedule history also gets an
 * index on schedule_id and a link to its live schedule whose key is cleared, not cascaded, when
 * that schedule is deleted. Task history is given an index on task_id and column mappings only.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Seldavex.PowerTools.Repository.Tableau_2023_3
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Private and nested, so only TableauDbContext can create it, and it has no fields, so one
        /// instance can configure both entities.
        /// </summary>
        [Serializable]
        private sealed class HistEntityConfigurations
        {
            internal void ConfigureHistSchedule(EntityTypeBuilder<HistSchedule> entity)
            {
                // ToTable replaces the table name EF would otherwise derive, so this entity reads
                // and writes hist_schedules.
                entity.ToTable("hist_schedules");

                entity.HasComment("Records the most useful information about a schedule that was relevant at the time of the event (see schedules table).");

                // The second argument names the index, so migrations create it as
                // index_schedule_id, and lookups of history by schedule_id can use it.
                entity.HasIndex(e => e.ScheduleId, "index_schedule_id");

                entity.Property(e => e.Id).HasColumnName("id")
                        .HasComment("Primary key for this record.");

                // HasComment only stores metadata on the column, and EF Core does not check values
                // against it. Under the encoding it describes, a schedule on the 1st and 3rd
                // stores binary 101, which is 5.
                entity.Property(e => e.DayOfMonthMask)
                    .HasColumnName("day_of_month_mask")
                    .HasComment("Indicates which day of the month this schedule will run. The information is encoded in the given integer. To interpret it, convert the integer to binary. The days of the month correspond to 1st : 1, 2nd: 10, 3rd: 100, 4th: 1000, 5th: 10000, etc.");

                entity.Property(e => e.DayOfWeekMask)
                    .HasColumnName("day_of_week_mask")
                    .HasComment("Indicates which day of the week this schedule will run. The information is encoded in the given integer. To interpret it, convert the integer to binary. The days of the week correspond to Sunday : 1, Monday : 10, Tuesday : 100, Wednesday : 1000, Thursday : 10000, Friday : 100000, Saturday : 1000000.");

                entity.Property(e => e.EndAtMinute)
                    .HasColumnName("end_at_minute")
                    .HasComment("The minute following the start of the designated time period implied schedule_type, at which the schedule should stop triggering.");

                // The explicit column type stores the moment with no offset, so the value read
                // back carries no time zone and every caller must agree on which zone it means.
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

                // This table ranks lower numbers first within 1 to 100, while hist_tasks treats 0
                // as highest and 10 as default, so priorities from the two tables are not on the
                // same scale.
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

                // SetNull keeps history rows when their schedule is deleted: EF clears ScheduleId
                // on tracked rows, and the constraint it generates does the same in the database,
                // which requires ScheduleId to be nullable. HasConstraintName makes migrations
                // emit hist_schedules_schedule_id_fkey.
                entity.HasOne(d => d.Schedule).WithMany(p => p.HistSchedules)
                    .HasForeignKey(d => d.ScheduleId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("hist_schedules_schedule_id_fkey");
            }

            internal void ConfigureHistTask(EntityTypeBuilder<HistTask> entity)
            {
                entity.ToTable("hist_tasks");

                entity.HasComment("Records the most useful information about a task that was relevant at the time of the event (see tasks table).");

                // Named index on task_id, matching index_schedule_id, so history for one task can
                // be found without scanning the whole table.
                entity.HasIndex(e => e.TaskId, "index_task_id");

                entity.Property(e => e.Id).HasColumnName("id")
                        .HasComment("Primary key for this record.");

                entity.Property(e => e.Priority)
                    .HasColumnName("priority")
                    .HasComment("An integer where 0 is the highest priority and 10 is the default priority. Other values can be set if desired). Higher priority jobs should be processed earlier.");

                entity.Property(e => e.State)
                    .HasColumnName("state")
                    .HasComment("State of the task. 0 - active, 1 - suspended, 2 - disabled.");

                entity.Property(e => e.TaskId)
                    .HasColumnName("task_id")
                    .HasComment("A foreign key reference to an entry in the tasks table. This could be NULL if the matching record in the tasks table was deleted since this record was created.");

                // Type is mapped as a plain column with no value conversion, so the stored value
                // that selects the task's code passes through unchanged.
                entity.Property(e => e.Type)
                    .HasColumnName("type")
                    .HasComment("Identifies the specific type of task that this is. This is how the system identifies what code to execute when this task is to be run.");
            }
        }

    }
}
