using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

/// <summary>
/// Represents a history of a Tableau Server schedule and is a child of a <see cref="TableauSchedule"/>. This 
/// structure intentionally follows the structure of <see cref="TableauTask"/> and its history.
/// 
/// Most properties in this class follow the structure of the output from the tsm CLI command
/// "tsm schedule query --schedule [name_or_id] --output-config-file [filePath]".
/// 
/// Note the following key mappings:
/// --------------------------------------------------------------------
/// name (string) => Name (string)
/// state (string, enum) => State (enum): super for Active, and suspend for Suspended
/// type (string, enum) => ScheduleType (enum): IntermittentExecution => Hourly, DailyTime => Daily, WeeklyCalendar => Weekly, etc.
/// frequencyDetails => subproperties are flattened into:
///     weeklyDays => DayOfWeekMask (bits map the 7 days of week to Sunday=0, Monday=1, etc.)
///     intermittentDays => DayOfMonthMask (bits map the 28 days of the month, plus 2 virtual days)
///         (0 is the last day of the month, and 1 is the first day of the month; higher bits show month date)
///     minuteInterval (numeric)
///     startAtMinute and endAtMinute (numeric)
/// nextRunAtUtc => InsertedAt (de facto the time this sample was found and added to history; also on the parent TableauSchedule)
/// createdAt (datetime) => CreatedAt (datetime) As Utc
/// endScheduleAtUtc => EndScheduleAt (datetime; may be null)
/// --------------------------------------------------------------------
/// </summary>
[Index(nameof(ScheduleId), nameof(CreatedAt), IsUnique = true)]
public class TableauScheduleHistory : Identifiable<Guid>
{
    /// <inheritdoc />
    public override Guid Id { get; set; }

    /// <summary>
    /// ScheduleId with CreatedAt is unique, so saving two snapshots of one schedule with the same
    /// CreatedAt fails.
    /// </summary>
    public Guid ScheduleId { get; set; }
    private TableauSchedule? _schedule;
    public TableauSchedule Schedule { get => _schedule ?? throw new UninitializedPropertyException(nameof(Schedule)); set => _schedule = value; }

    private DateTime _createdAt;
    public DateTime CreatedAt { get => _createdAt.EnsureUtcKind(); set => _createdAt = value.EnsureUtcKind(); }

    public string? Name { get; set; }

    public TableauScheduleState State { get; set; }

    public TableauScheduleType ScheduleType { get; set; }

    /// <remarks>
    /// <list type="bullet">
    /// <listheader>
    ///     <term>Field</term>
    ///     <description>Description</description>
    /// </listheader>
    /// <item>
    ///     <term><see cref="DayOfWeekMask"/></term>
    ///     <description>0 is Sunday, and higher numbers correspond to <see cref="System.DayOfWeek"/>.</description>
    /// </item>
    /// </list>
    /// </remarks>
    public int DayOfWeekMask { get; set; }

    /// <remarks>
    /// <list type="bullet">
    /// <listheader>
    ///     <term>Field</term>
    ///     <description>Description</description>
    /// </listheader>
    /// <item>
    ///     <term><see cref="DayOfMonthMask"/></term>
    ///     <description>1 represents the first day of the month (<see cref="FIRST_DAY_OF_MONTH_MASK"/>), and 
    ///     0 represents the last day of the month (<see cref="LAST_DAY_OF_MONTH_MASK"/>), and higher bits 
    ///     represent the days of the month in order (e.g. 2 is the second day of the month).</description>
    /// </item>
    /// </list>
    /// </remarks>
    public int DayOfMonthMask { get; set; }

    /// <summary>
    /// These defaults are what SetAsHourlyEveryDay and SetAsHourlyOnWeekdays restore.
    /// </summary>
    public const int DEFAULT_MINUTE_INTERVAL = 60;
    public int MinuteInterval { get; set; } = DEFAULT_MINUTE_INTERVAL;

    public const int DEFAULT_START_AT_MINUTE = 0;
    public int StartAtMinute { get; set; } = DEFAULT_START_AT_MINUTE;

    public const int DEFAULT_END_AT_MINUTE = 0;
    public int EndAtMinute { get; set; } = DEFAULT_END_AT_MINUTE;

    private DateTime? _endScheduleAt;
    public DateTime? EndScheduleAt { get => _endScheduleAt.EnsureUtcKind(); set => _endScheduleAt = value.EnsureUtcKind(); }

    private DateTime _insertedAt;
    [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
    public DateTime InsertedAt { get => _insertedAt.EnsureUtcKind(); set => _insertedAt = value.EnsureUtcKind(); }

    /// <summary>
    /// Returns null instead of throwing when the Schedule navigation was never loaded or assigned.
    /// </summary>
    public TableauSchedule? GetScheduleOrNull()
    {
        try
        {
            return Schedule;
        }
        catch (UninitializedPropertyException)
        {
            return null;
        }
    }

    /// <summary>
    /// Bit n is the DayOfWeek with value n (Sunday = 0), so the literals read Saturday-first from
    /// the left; 0b_1111_111 is 127, all seven days.
    /// </summary>
    public const int EVERY_DAY_OF_WEEK_MASK = 0b_1111_111;
    /// <summary>
    /// 0b_0111_110 is 62: bits 1 through 5, Monday to Friday.
    /// </summary>
    public const int MONDAY_THRU_FRIDAY_MASK = 0b_0111_110;
    /// <summary>
    /// 0b_1000_001 is 65: bit 0 for Sunday and bit 6 for Saturday.
    /// </summary>
    public const int SATURDAY_AND_SUNDAY_MASK = 0b_1000_001;
    public const int SUNDAY_MASK = 0b_0000_001;
    public const int MONDAY_MASK = 0b_0000_010;
    public const int TUESDAY_MASK = 0b_0000_100;
    public const int WEDNESDAY_MASK = 0b_0001_000;
    public const int THURSDAY_MASK = 0b_0010_000;
    public const int FRIDAY_MASK = 0b_0100_000;
    public const int SATURDAY_MASK = 0b_1000_000;

    /// <summary>
    /// Gets which days of the week a schedule runs.
    /// </summary>
    public ISet<DayOfWeek> GetDaysOfWeek() =>
        Enum.GetValues<DayOfWeek>()
            .Where(HasDayOfWeek)
            .ToHashSet();

    /// <summary>
    /// Returns whether a given day of the week is scheduled as part of this schedule.
    /// </summary>
    public bool HasDayOfWeek(DayOfWeek day)
    {
        // Wednesday is 3, so the tested bit is 1 << 3 = 8.
        var mask = 1 << (int)day;
        return (DayOfWeekMask & mask) != 0;
    }

    /// <summary>
    /// All 31 low bits are set (int.MaxValue), which gives days 1 through 31 in GetDaysOfMonth; the
    /// sign bit stays clear.
    /// </summary>
    public const int EVERY_DAY_OF_MONTH_MASK = 0b_0111_1111_1111_1111_1111_1111_1111_1111;
    /// <summary>
    /// Zero stands for the last day of the month, not for no days; any nonzero mask loses the
    /// last-day meaning.
    /// </summary>
    public const int LAST_DAY_OF_MONTH_MASK = 0b_0000_0000_0000_0000_0000_0000_0000_0000;
    public const int FIRST_DAY_OF_MONTH_MASK = 0b_0000_0000_0000_0000_0000_0000_0000_0001;

    public ISet<DayOfMonth> GetDaysOfMonth()
    {
        // Zero is checked first because the loop below would return an empty set for it.
        if (DayOfMonthMask == LAST_DAY_OF_MONTH_MASK)
        {
            return new HashSet<DayOfMonth>() { DayOfMonth.LastDay };
        }

        var days = new HashSet<DayOfMonth>();
        // The uint cast makes the shift logical, so a set top bit is still visited and the loop
        // ends after at most 32 passes.
        var bits = (uint)DayOfMonthMask;
        // Bit 0 is day 1 and bit n is day n + 1: a mask of 0b101 (5) yields days 1 and 3.
        var day = 1;

        while (bits > 0)
        {
            if ((bits & 0b1) == 1)
            {
                days.Add((DayOfMonth)day);
            }

            bits >>= 1;
            day++;
        }

        return days;
    }

    /// <summary>
    /// Overwrites the frequency of a <see cref="TableauScheduleHistory"/> to run every day of the week.
    /// </summary>
    public void SetAsHourlyEveryDay()
    {
        // Every frequency field is overwritten, so no start, end or interval value from the
        // previous type remains.
        ScheduleType = TableauScheduleType.Hourly;
        DayOfWeekMask = EVERY_DAY_OF_WEEK_MASK;
        DayOfMonthMask = EVERY_DAY_OF_MONTH_MASK;
        StartAtMinute = DEFAULT_START_AT_MINUTE;
        EndAtMinute = DEFAULT_END_AT_MINUTE;
        MinuteInterval = DEFAULT_MINUTE_INTERVAL;
    }

    /// <summary>
    /// Overwrites the frequency of a <see cref="TableauScheduleHistory"/> to run Monday thru Friday.
    /// </summary>
    public void SetAsHourlyOnWeekdays()
    {
        ScheduleType = TableauScheduleType.Hourly;
        DayOfWeekMask = MONDAY_THRU_FRIDAY_MASK;
        DayOfMonthMask = EVERY_DAY_OF_MONTH_MASK;
        StartAtMinute = DEFAULT_START_AT_MINUTE;
        EndAtMinute = DEFAULT_END_AT_MINUTE;
        MinuteInterval = DEFAULT_MINUTE_INTERVAL;
    }

    /// <summary>
    /// Manually overrides the schedule frequency.
    /// </summary>
    public void SetFrequencyFrom(TableauScheduleHistory other)
    {
        // Only frequency fields are copied; Name, State, EndScheduleAt and the timestamps keep
        // their values.
        ScheduleType = other.ScheduleType;
        DayOfWeekMask = other.DayOfWeekMask;
        DayOfMonthMask = other.DayOfMonthMask;
        StartAtMinute = other.StartAtMinute;
        EndAtMinute = other.EndAtMinute;
        MinuteInterval = other.MinuteInterval;
    }
}
