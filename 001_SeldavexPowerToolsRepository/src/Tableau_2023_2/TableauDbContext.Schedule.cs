/*
 * Maps the Schedule entity onto the "schedules" table in the Entity Framework Core model. It sets
 * the table name, a table comment, three named indexes, and for each property a column name, an
 * optional column type, a database-side default and a column comment. The method changes only the
 * ModelBuilder it is given. It has effect only if the context calls it while the model is being
 * built.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Registers the schedules mapping on modelBuilder and returns nothing. Calling it again
        /// reapplies the same settings to the same entity.
        /// </summary>
        private void ConfigureSchedule(ModelBuilder modelBuilder)
        {
            #region Schedule

            // All settings for Schedule are gathered in this one lambda, so the entity's whole
            // table mapping can be read in one place.
            modelBuilder.Entity<Schedule>(entity =>
            {
                entity.ToTable("schedules");

                entity.HasComment(
                    @"Records in this table define a schedule according to which certain regular tasks may be performed (see tasks table). They also indicate the next time at which the schedule will be triggered.");

                // Non-unique index on start_at_minute. Giving the name explicitly makes the model
                // match an index of that name in the database, rather than the one EF would name
                // by convention.
                entity.HasIndex(e => e.StartAtMinute, "index_schedules_on_start_at_minute");

                // Unique index, so the database rejects an insert or update that would give two
                // schedules the same luid.
                entity.HasIndex(e => e.Luid, "schedules_luid_unique")
                    .IsUnique();

                // Unique index on name. A second schedule with an existing name fails at
                // SaveChanges with a database error, not before.
                entity.HasIndex(e => e.Name, "unique_schedules_name")
                    .IsUnique();

                // No key or column type is set here, so both come from EF conventions for a
                // property named Id.
                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record.");

                // IsRequired makes the column non-nullable. The SQL default only fills the value
                // when EF leaves the column out of the INSERT.
                entity.Property(e => e.Actionable)
                    .IsRequired()
                    .HasColumnName("actionable")
                    .HasDefaultValueSql("true")
                    .HasComment("Flag to indicate whether or not the schedule is actionable.");

                entity.Property(e => e.Active)
                    .HasColumnName("active")
                    .HasDefaultValueSql("true")
                    .HasComment(
                        @"If set to false, this means that the schedule is inactive, meaning that no tasks will be performed when the schedules triggers.");

                // "timestamp without time zone" stores no offset, so every reader and writer must
                // agree on which zone the stored values mean.
                entity.Property(e => e.CreatedAt)
                    .HasColumnName("created_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The time at which this record was created.");

                // Bit n-1 stands for day n. For example, the 1st and 3rd give binary 101, which is
                // 5. The default 0 sets no day.
                entity.Property(e => e.DayOfMonthMask)
                    .HasColumnName("day_of_month_mask")
                    .HasDefaultValueSql("0")
                    .HasComment(
                        @"Indicates which day of the month this schedule will run. The information is encoded in the given integer. To interpret it, convert the integer to binary. The days of the month correspond to 1st : 1, 2nd: 10, 3rd: 100, 4th: 1000, 5th: 10000, etc.");

                // Bit 0 is Sunday. For example, Monday plus Friday is 10 + 100000 in binary, which
                // is 34. The default 0 selects no weekday.
                entity.Property(e => e.DayOfWeekMask)
                    .HasColumnName("day_of_week_mask")
                    .HasDefaultValueSql("0")
                    .HasComment(
                        @"Indicates which day of the week this schedule will run. The information is encoded in the given integer. To interpret it, convert the integer to binary. The days of the week correspond to Sunday : 1, Monday : 10, Tuesday : 100, Wednesday : 1000, Thursday : 10000, Friday : 100000, Saturday : 1000000.");

                entity.Property(e => e.DefinedBy)
                    .HasColumnName("defined_by")
                    .HasComment(
                        "The mechanism type of how the schedule is created, e.g. 0 for system_admin, 1 for self_service.");

                // Counted in minutes from the same period start as start_at_minute, and defaulting
                // to 0.
                entity.Property(e => e.EndAtMinute)
                    .HasColumnName("end_at_minute")
                    .HasDefaultValueSql("0")
                    .HasComment(
                        @"The minute following the start of the designated time period implied schedule_type, at which the schedule should stop triggering.");

                entity.Property(e => e.EndScheduleAt)
                    .HasColumnName("end_schedule_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment(
                        @"Used to indicate a point in time, after which the schedule should never trigger.");

                entity.Property(e => e.Hidden)
                    .HasColumnName("hidden")
                    .HasDefaultValueSql("false")
                    .HasComment(
                        @"If set to true, then this schedule will not be listed in the GUI, otherwise it will be.");

                entity.Property(e => e.LinkedTaskEnabled)
                    .HasColumnName("linked_task_enabled")
                    .HasComment("Whether users are allowed to create linked tasks on this schedule or not.");

                // The default 0 is the counter's value for a new row.
                entity.Property(e => e.LockVersion)
                    .HasColumnName("lock_version")
                    .HasDefaultValueSql("0")
                    .HasComment(
                        @"Used to implement ""optimistic locking"" by JPA/Hibernate. The counter increases each time the record is changed. Not useful for customers.");

                // A new row with no luid gets one from the database function
                // generate_uuid_safer(). The unique index above guards against repeats.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("uuid for schedules used in the REST API");

                // With the default of 60, a schedule that starts at minute 0 retriggers once an
                // hour within its window.
                entity.Property(e => e.MinuteInterval)
                    .HasColumnName("minute_interval")
                    .HasDefaultValueSql("60")
                    .HasComment(
                        @"Once the schedule triggers, it will retrigger at this interval during the time period implied by the schedule_type or until end_at_minute, or end_schedule_at.");

                // Max length 255 shapes the column type. EF does not check the length itself, so a
                // longer name fails in the database.
                entity.Property(e => e.Name)
                    .HasColumnName("name")
                    .HasMaxLength(255)
                    .HasComment("A schedule can be given a name, which is stored here.");

                entity.Property(e => e.Priority)
                    .HasColumnName("priority")
                    .HasDefaultValueSql("0")
                    .HasComment(
                        "Priority can range from 1 to 100, with lower values corresponding to higher priority.");

                // Stored without an offset, like the other timestamps, so its meaning depends on
                // the same shared reference zone.
                entity.Property(e => e.RunNextAt)
                    .HasColumnName("run_next_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("When the schedule will next trigger.");

                // Stored as a plain number with default 0, so a new row is hourly unless a type is
                // set.
                entity.Property(e => e.ScheduleType)
                    .HasColumnName("schedule_type")
                    .HasDefaultValueSql("0")
                    .HasComment("One of 0 (Hourly), 1 (Daily), 2 (Weekly), 3 (Monthly).");

                entity.Property(e => e.ScheduledAction)
                    .HasColumnName("scheduled_action")
                    .HasComment(
                        "Used to classify schedules into categories: 0 (Extracts), 1 (Subscriptions), 2 (Sync AD users and groups), 3 (Auto Refresh Extracts), 4 (Flows)");

                // Only the column name is mapped here. No relationship to serial_collections is
                // configured in this method.
                entity.Property(e => e.SerialCollectionId)
                    .HasColumnName("serial_collection_id")
                    .HasComment(
                        @"A foreign key to the serial_collections table. Two jobs with the same serial_collection_id cannot be processed simultaneously. When the job record for a task linked to this schedule is created, it is assigned this serial_collection_id.");

                // For example, a daily schedule with 480 starts at 08:00 (8 × 60), and an hourly
                // one with 15 starts at quarter past each hour.
                entity.Property(e => e.StartAtMinute)
                    .HasColumnName("start_at_minute")
                    .HasDefaultValueSql("0")
                    .HasComment(
                        @"The minute following the start of the designated time period implied by the schedule_type. For example, for a daily schedule, this would be number of minutes past midnight at the start of the day. For hourly, it would be the number of minutes past the beginning of the hour.");

                // No length or type is set here, so the column type comes from the provider's
                // default for the property's CLR type.
                entity.Property(e => e.Timezoneid)
                    .HasColumnName("timezoneid")
                    .HasComment(
                        "The IANA timezoneid for the schedule when it is created i.e. America/Los_angeles");

                // Stored without an offset, like created_at.
                entity.Property(e => e.UpdatedAt)
                    .HasColumnName("updated_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The last time any changes were made to this record.");
            });

            #endregion
        }
    }
}
