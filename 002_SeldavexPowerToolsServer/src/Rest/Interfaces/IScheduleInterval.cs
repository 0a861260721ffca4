using System;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    /// <summary>
    /// One interval entry; the schedule's frequency decides which field is set.
    /// </summary>
    public interface IScheduleInterval
    {
        // xs:choice
        // Hours - X is any positive integer (1, 2, 12, 24, etc.)
        // * Combining Hours and WeekDay only to run a job on that weekday every X hours; any other combination of Hours with another schedule interval type is not supported
        // * For a daily subscription, setting Hours to 24 means that the subscription will run once every 24 hours
        int? Hours { get; set; }

        // Minutes - X is any positive integer. For example: 5, 15, 30, 60
        int? Minutes { get; set; }
            
        // WeekDay - Day of the week. Valid values: Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday
        DayOfWeek? DayOfWeek { get; set; }

        // MonthDay - For monthly schedules: Day of the month. Valid values: the numbers 1-31 and the string LastDay
        string DayOfMonth { get; set; }
    }
}
