using System;
using System.Globalization;

namespace Seldavex.PowerTools;

/// <summary>
/// Truncating and displaying date/times.
/// </summary>
public static class DateTimeDisplayExtensions
{
    private const string DisplayFormat = "yyyy-MM-dd HH:mm:ss";

    /// <summary>
    /// Cuts the time down to a whole multiple of <paramref name="ticks"/> (for example
    /// <see cref="TimeSpan.TicksPerHour"/>), keeping its kind.
    /// </summary>
    public static DateTime Truncate(this DateTime value, long ticks)
    {
        Guard.AgainstNumbersLessThanOrEqualToZero(ticks, nameof(ticks));

        return new DateTime(value.Ticks - (value.Ticks % ticks), value.Kind);
    }

    /// <summary>The time as "yyyy-MM-dd HH:mm:ss".</summary>
    public static string ToDisplayString(this DateTime value, string nullText)
    {
        return value.ToString(DisplayFormat, CultureInfo.InvariantCulture);
    }

    /// <summary>The time as "yyyy-MM-dd HH:mm:ss", or <paramref name="nullText"/> when there is none.</summary>
    public static string ToDisplayString(this DateTime? value, string nullText)
    {
        return value.HasValue ? value.Value.ToDisplayString(nullText) : nullText;
    }
}
