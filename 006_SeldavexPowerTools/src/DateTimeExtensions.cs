using System;
using System.Linq;

namespace Seldavex.PowerTools;

/// <summary>
/// Extensions for DateTime objects.
/// </summary>
public static class DateTimeExtensions
{
    public static DateTime UnixEpochUtc { get; } = new(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// Determines whether the DateTime is in the weekday.
    /// </summary>
    /// <param name="d">The DateTime.</param>
    /// <returns>Only if it's a weekday then true, otherwise false.</returns>
    public static bool IsWeekday(this DateTime d)
    {
        var day = d.DayOfWeek;
        // DayOfWeek runs from Sunday (0) to Saturday (6), so Monday through Friday is one
        // contiguous range.
        return day >= DayOfWeek.Monday && day <= DayOfWeek.Friday;
    }

    /// <summary>
    /// Find the first day of the month.
    /// </summary>
    /// <param name="d">The DateTime to find it from.</param>
    /// <returns>The first day of the month contained in the DateTime.</returns>
    public static DateTime GetFirstDayInMonth(this DateTime d)
    {
        // The time of day is dropped and the result has Unspecified kind, whatever the input kind
        // was.
        return new DateTime(d.Year, d.Month, 1);
    }

    /// <summary>
    /// Find the last day of the month.
    /// </summary>
    /// <param name="d">The DateTime to find it from.</param>
    /// <returns>The last day of the month contained in the DateTime.</returns>
    public static DateTime GetLastDayInMonth(this DateTime d)
    {
        return new DateTime(d.Year, d.Month, DateTime.DaysInMonth(d.Year, d.Month));
    }

    /// <summary>
    /// Convert a local Datetime to UTC if it is not already.
    /// </summary>
    public static DateTime? EnsureUtcKind(this DateTime? value)
    {
        return value.HasValue ? value.Value.EnsureUtcKind() : default(DateTime?);
    }

    /// <summary>
    /// Convert a local Datetime to UTC if it is not already.
    /// </summary>
    public static DateTime EnsureUtcKind(this DateTime value)
    {
        // Local time is harder, because we need to do a timezone conversion
        if (value.Kind == DateTimeKind.Unspecified)
        {
            // An Unspecified value is labelled UTC without shifting its clock time.
            value = DateTime.SpecifyKind(value, DateTimeKind.Utc);
        }

        if (value.Kind == DateTimeKind.Local)
        {
            value = TimeZoneInfo.ConvertTime(value, TimeZoneInfo.Local, TimeZoneInfo.Utc);
        }

        return value;
    }

    /// <summary>
    /// Convert a DateTime to the milliseconds since the unix epoch
    /// </summary>
    public static long GetMillisecondsSinceUnixEpoch(this DateTime value)
    {
        // Truncation moves toward zero, so times before the epoch round up toward it: -1.5 ms
        // gives -1.
        return Convert.ToInt64(Math.Truncate(value.EnsureUtcKind().Subtract(UnixEpochUtc).TotalMilliseconds));
    }

    /// <summary>
    /// Convert a DateTime to the number of seconds since the Unix epoch.
    /// </summary>
    public static long GetSecondsSinceUnixEpoch(this DateTime value)
    {
        return Convert.ToInt64(Math.Truncate(value.EnsureUtcKind().Subtract(UnixEpochUtc).TotalSeconds));
    }

    /// <summary>
    /// Floors the DateTime to what the interval rounds to zero.
    /// For example 10:03 with a 2 minute interval will return 10:02.
    /// </summary>
    public static DateTime FloorDateTime(this DateTime dt, TimeSpan interval)
    {
        // The remainder is taken on ticks counted from midnight of year 1, so an interval that
        // divides a day evenly lines up with the clock. A zero interval throws
        // DivideByZeroException. AddTicks keeps the original Kind.
        return dt.AddTicks(-(dt.Ticks % interval.Ticks));
    }

    /// <summary>
    /// Ceilinges the DateTime to what the interval rounds to zero.
    /// For example 10:03 with a 2 minute interval will return 10:04.
    /// </summary>
    public static DateTime CeilingDateTime(this DateTime dt, TimeSpan interval)
    {
        long modTicks = dt.Ticks % interval.Ticks;

        // A value already on a boundary is returned unchanged rather than pushed to the next one.
        if (modTicks != 0)
        {
            return dt.AddTicks(interval.Ticks - modTicks);
        }

        return dt;
    }

    public static bool FuzzyEquals(this DateTime dt, DateTime compareTo, TimeSpan range)
    {
        DateTime minTime = compareTo - range;
        DateTime maxTime = compareTo + range;

        // Both bounds are exclusive: a value exactly range away from compareTo is not equal.
        // DateTime comparison ignores Kind.
        return dt > minTime && dt < maxTime;
    }
}
