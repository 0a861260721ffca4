/*
 * Wraps a date-time string from a server response and parses it as ISO 8601. When that parse
 * fails, it repairs the day of the month and tries again. OriginalString always keeps the input,
 * OriginalDateTime is set only when the first parse succeeds, and HasBeenAltered marks a repaired
 * Value.
 */
using System;
using System.Text.RegularExpressions;

namespace Seldavex.PowerTools.Server.Internals;

public class SeldavexResponseDateTime
{
    public bool HasBeenAltered { get; }

    public string OriginalString { get; }

    public DateTime? OriginalDateTime { get; }

    public DateTime Value { get; }

    public SeldavexResponseDateTime(string value)
    {
        OriginalString = value;

        if (Iso8601.TryParseFromIso8601(value, out var dateTime, true))
        {
            OriginalDateTime = Value = dateTime;
            return;
        }

        Value = GetNearestValidDate(value);
        HasBeenAltered = true;
    }

    private static DateTime GetNearestValidDate(string value)
    {
        // The pattern is not anchored, so it matches the first such date-time anywhere in the
        // text.
        const string pattern =
            @"(?<year>[0-9]{4})-(?<month>[0-9]{2})-(?<day>[0-9]{2})(?<time>T[0-9]{2}:[0-9]{2}:[0-9]{2}Z)";

        var regex = new Regex(pattern);
        var match = regex.Match(value);
        if (match.Success
            && !IsMissingExpectedGroups(match)
            && int.TryParse(match.Groups["year"].Value, out var year)
            && int.TryParse(match.Groups["month"].Value, out var month)
            && int.TryParse(match.Groups["day"].Value, out var day)
            && !YearIsInvalid(year)
            && !MonthIsInvalid(month))
        {
            // Day 0 becomes 1, and any other day becomes the month's last day, so
            // "2021-02-30T00:00:00Z" is retried as "2021-02-28T00:00:00Z".
            if (day < 1)
            {
                day = 1;
            }
            else
            {
                var lastDayOfTheMonth = GetLastDayOfTheMonth(year, month);
                day = lastDayOfTheMonth.Day;
            }

            var dateString = $"{year}-{month:D2}-{day:D2}{match.Groups["time"].Value}";
            if (Iso8601.TryParseFromIso8601(dateString, out var dateTime, true))
            {
                return dateTime;
            }
        }

        // Thrown when the text lacks the pattern, has an out-of-range year or month, or still
        // fails to parse after the repair.
        throw new FormatException($"The value '{value}' could not be understood as a valid Date/Time");
    }

    private static DateTime GetLastDayOfTheMonth(int year, int month)
    {
        if (month == 12)
        {
            year += 1;
            month = 1;
        }
        else
            month += 1;

        // Takes the first of the next month minus one day; for February 2024 that is March 1 less
        // a day, February 29.
        return new DateTime(year, month, 1).AddDays(-1);
    }

    private static bool IsMissingExpectedGroups(Match match)
    {
        return string.IsNullOrEmpty(match.Groups["year"].Value)
               || string.IsNullOrEmpty(match.Groups["month"].Value)
               || string.IsNullOrEmpty(match.Groups["day"].Value)
               || string.IsNullOrEmpty(match.Groups["time"].Value);
    }

    private static bool YearIsInvalid(int year)
    {
        // Year 9999 is rejected as well, because December of that year would make
        // GetLastDayOfTheMonth build a date in year 10000.
        return year < DateTime.MinValue.Year || year >= DateTime.MaxValue.Year;
    }

    private static bool MonthIsInvalid(int month)
    {
        return month < 1 || month > 12;
    }
}
