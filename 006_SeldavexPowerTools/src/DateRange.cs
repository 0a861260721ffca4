using System;

namespace Seldavex.PowerTools;

/// <summary>
/// A closed range of time from <see cref="StartDate"/> to <see cref="EndDate"/>, both included.
/// </summary>
public readonly record struct DateRange(DateTime StartDate, DateTime EndDate)
{
    /// <summary>The time between the start and the end.</summary>
    public TimeSpan Duration => EndDate - StartDate;

    /// <summary>True when the time falls within the range, bounds included.</summary>
    public bool Contains(DateTime value) => value >= StartDate && value <= EndDate;

    /// <summary>True when the two ranges share at least one point in time.</summary>
    public bool Intersects(DateRange other) => StartDate <= other.EndDate && other.StartDate <= EndDate;

    /// <summary>The same range with both bounds as UTC times (see <see cref="DateTimeExtensions.EnsureUtcKind(DateTime)"/>).</summary>
    public DateRange EnsureUtcKind() => new(StartDate.EnsureUtcKind(), EndDate.EnsureUtcKind());

    /// <summary>The range with both bounds floored to the whole minute.</summary>
    public DateRange FloorByMinute() => new(StartDate.FloorDateTime(TimeSpan.FromMinutes(1)), EndDate.FloorDateTime(TimeSpan.FromMinutes(1)));
}
