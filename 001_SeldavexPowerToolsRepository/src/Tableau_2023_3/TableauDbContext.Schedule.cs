/*
 * Maps the Schedule entity onto the PostgreSQL "schedules" table by declaring its table and column
 * names, column types, database-side defaults, indexes, and the comments that EF Core migrations
 * write into the database. ConfigureSchedule is one part of the partial TableauDbContext. Because
 * it is private, it takes effect only when code in the same context passes it the ModelBuilder
 * during model building. It holds no state and runs no queries; it only describes the mapping.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2023_3;

internal partial class TableauDbContext : DbContext
{
    /// <summary>
    /// Changes only the Schedule entity on the given builder and leaves the rest of the model as it
    /// is.
    /// </summary>
    private void ConfigureSchedule(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Schedule>(entity =>
        {
            // The table and every column are named explicitly, so renaming a C# property does not
            // change the database schema.
            entity.ToTable("schedules");
            entity.HasComment("Records in this table define a schedule according to which certain regular tasks may be performed (see tasks table). They also indicate the next time at which the schedule will be triggered.");
            // This index is not unique, so several schedules may share the same start minute.
            entity.HasIndex(e => e.StartAtMinute, "index_schedules_on_start_at_minute");
            // EF does not check uniqueness itself, so a second schedule with the same luid fails
            // only when SaveChanges hits the database constraint.
            entity.HasIndex(e => e.Luid, "schedules_luid_unique")
                .IsUnique();
            // Names are unique too, so a duplicate name is rejected by the database at save time,
            // not earlier.
            entity.HasIndex(e => e.Name, "unique_schedules_name")
                .IsUnique();
            // No column type or default is set here, so the provider's key conventions decide how
            // id values are produced.
            entity.Property(e => e.Id)
                .HasColumnName("id")
                .HasComment("Primary key for the record.");
            // IsRequired makes the column NOT NULL, and HasDefaultValueSql puts the default into
            // the column definition, so rows inserted by plain SQL get it as well.
            entity.Property(e => e.Actionable)
                .IsRequired()
                .HasColumnName("actionable")
                .HasDefaultValueSql("true")
                .HasComment("Flag to indicate whether or not the schedule is actionable.");

            entity.Property(e => e.Active)
                .IsRequired()
                .HasColumnName("active")
                .HasDefaultValueSql("true")
                .HasComment("If set to false, this means that the schedule is inactive, meaning that no tasks will be performed when the schedules triggers.");

            entity.Property(e => e.CreatedAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("created_at")
                .HasComment("The time at which this record was created.");

            // Bit n-1 stands for day n. For example, 5 (binary 101) selects the 1st and the 3rd,
            // and the default 0 selects no day.
            entity.Property(e => e.DayOfMonthMask)
                .IsRequired()
                .HasColumnName("day_of_month_mask")
                .HasDefaultValueSql("0")
                .HasComment("Indicates which day of the month this schedule will run. The information is encoded in the given integer. To interpret it, convert the integer to binary. The days of the month correspond to 1st : 1, 2nd: 10, 3rd: 100, 4th: 1000, 5th: 10000, etc.");

            // For example, 10 (binary 1010) selects Monday and Wednesday, and 65 (binary 1000001)
            // selects Sunday and Saturday.
            entity.Property(e => e.DayOfWeekMask)
                .IsRequired()
                .HasColumnName("day_of_week_mask")
                .HasDefaultValueSql("0")
                .HasComment("Indicates which day of the week this schedule will run. The information is encoded in the given integer. To interpret it, convert the integer to binary. The days of the week correspond to Sunday : 1, Monday : 10, Tuesday : 100, Wednesday : 1000, Thursday : 10000, Friday : 100000, Saturday : 1000000.");

            // There is no database default, so whatever value EF sends on insert is what gets
            // stored.
            entity.Property(e => e.DefinedBy)
                .IsRequired()
                .HasColumnName("defined_by")
                .HasComment("The mechanism type of how the schedule is created, e.g. 0 for system_admin, 1 for self_service.");

            // Counted in minutes from the same period start as start_at_minute, and it also
            // defaults to 0.
            entity.Property(e => e.EndAtMinute)
                .IsRequired()
                .HasColumnName("end_at_minute")
                .HasDefaultValueSql("0")
                .HasComment("The minute following the start of the designated time period implied schedule_type, at which the schedule should stop triggering.");

            // A timestamp without time zone stores wall-clock time with no offset, so the stored
            // value does not say which zone it belongs to.
            entity.Property(e => e.EndScheduleAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("end_schedule_at")
                .HasComment("Used to indicate a point in time, after which the schedule should never trigger.");

            entity.Property(e => e.Hidden)
                .IsRequired()
                .HasColumnName("hidden")
                .HasDefaultValueSql("false")
                .HasComment("If set to true, then this schedule will not be listed in the GUI, otherwise it will be.");

            entity.Property(e => e.LinkedTaskEnabled)
                .HasColumnName("linked_task_enabled")
                .HasComment("Whether users are allowed to create linked tasks on this schedule or not.");

            // This is only a column mapping; no IsConcurrencyToken or IsRowVersion is configured,
            // so EF itself does not compare this value on update.
            entity.Property(e => e.LockVersion)
                .IsRequired()
                .HasColumnName("lock_version")
                .HasDefaultValueSql("0")
                .HasComment("Used to implement \"optimistic locking\" by JPA/Hibernate. The counter increases each time the record is changed. Not useful for customers.");

            // The default calls generate_uuid_safer(), so that function must exist in the database
            // for inserts that leave luid to the default.
            entity.Property(e => e.Luid)
                .IsRequired()
                .HasColumnName("luid")
                .HasDefaultValueSql("generate_uuid_safer()")
                .HasComment("uuid for schedules used in the REST API");

            // When not supplied, the repeat interval is 60 minutes.
            entity.Property(e => e.MinuteInterval)
                .IsRequired()
                .HasColumnName("minute_interval")
                .HasDefaultValueSql("60")
                .HasComment("Once the schedule triggers, it will retrigger at this interval during the time period implied by the schedule_type or until end_at_minute, or end_schedule_at.");

            // HasMaxLength(255) becomes the column's length limit, so longer names are refused by
            // the database when saved.
            entity.Property(e => e.Name)
                .IsRequired()
                .HasMaxLength(255)
                .HasColumnName("name")
                .HasComment("A schedule can be given a name, which is stored here.");

            entity.Property(e => e.Priority)
                .IsRequired()
                .HasColumnName("priority")
                .HasDefaultValueSql("0")
                .HasComment("Priority can range from 1 to 100, with lower values corresponding to higher priority.");

            entity.Property(e => e.RunNextAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("run_next_at")
                .HasComment("When the schedule will next trigger.");

            // No value converter is configured here, so the stored value is the plain integer code
            // listed in the column comment.
            entity.Property(e => e.ScheduleType)
                .IsRequired()
                .HasColumnName("schedule_type")
                .HasDefaultValueSql("0")
                .HasComment("One of 0 (Hourly), 1 (Daily), 2 (Weekly), 3 (Monthly).");

            entity.Property(e => e.ScheduledAction)
                .HasColumnName("scheduled_action")
                .HasComment("Used to classify schedules into categories: 0 (Extracts), 1 (Subscriptions), 2 (Sync AD users and groups), 3 (Auto Refresh Extracts), 4 (Flows)");

            entity.Property(e => e.SerialCollectionId)
                .HasColumnName("serial_collection_id")
                .HasComment("A foreign key to the serial_collections table. Two jobs with the same serial_collection_id cannot be processed simultaneously. When the job record for a task linked to this schedule is created, it is assigned this serial_collection_id.");

            // For example, 90 on a daily schedule means 01:30, and 15 on an hourly schedule means
            // a quarter past each hour.
            entity.Property(e => e.StartAtMinute)
                .IsRequired()
                .HasColumnName("start_at_minute")
                .HasDefaultValueSql("0")
                .HasComment("The minute following the start of the designated time period implied by the schedule_type. For example, for a daily schedule, this would be number of minutes past midnight at the start of the day. For hourly, it would be the number of minutes past the beginning of the hour.");

            // The timestamp columns carry no offset, so this column is the only time-zone
            // information the mapping stores for a schedule.
            entity.Property(e => e.Timezoneid)
                .HasColumnName("timezoneid")
                .HasComment("The IANA timezoneid for the schedule when it is created i.e. America/Los_angeles");

            // No default or value generation is configured for this column here.
            entity.Property(e => e.UpdatedAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("updated_at")
                .HasComment("The last time any changes were made to this record.");
        });
    }
}
