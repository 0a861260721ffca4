using System;

namespace Seldavex.PowerTools;

/// <summary>
/// A range of durations, such as a histogram bucket or a duration filter. <see cref="TimeSpan.MinValue"/>
/// as lower bound or <see cref="TimeSpan.MaxValue"/> as upper bound leaves that side open.
/// </summary>
public readonly record struct TimeSpanRange(TimeSpan LowerBound, TimeSpan UpperBound, TimeSpanRangeType Type = TimeSpanRangeType.Inclusive)
    : IComparable<TimeSpanRange>
{
    /// <summary>Orders ranges by lower bound, then upper bound, as <see cref="TimeSpanRangeComparer.Default"/>.</summary>
    public int CompareTo(TimeSpanRange other) => TimeSpanRangeComparer.Default.Compare(this, other);

    /// <summary>True when the lower bound itself belongs to the range.</summary>
    public bool LowerBoundIncluded => Type == TimeSpanRangeType.Inclusive || Type == TimeSpanRangeType.InclusiveStart;

    /// <summary>True when the upper bound itself belongs to the range.</summary>
    public bool UpperBoundIncluded => Type == TimeSpanRangeType.Inclusive || Type == TimeSpanRangeType.InclusiveEnd;

    /// <summary>
    /// The smallest duration in the range (the lower bound, or one tick above it when it is excluded),
    /// or null when the range has no lower bound.
    /// </summary>
    public TimeSpan? GetInclusiveLowerBoundOrNull()
    {
        if (LowerBound == TimeSpan.MinValue)
        {
            return null;
        }

        return LowerBoundIncluded ? LowerBound : LowerBound + TimeSpan.FromTicks(1);
    }

    /// <summary>
    /// The largest duration in the range (the upper bound, or one tick below it when it is excluded),
    /// or null when the range has no upper bound.
    /// </summary>
    public TimeSpan? GetInclusiveUpperBoundOrNull()
    {
        if (UpperBound == TimeSpan.MaxValue)
        {
            return null;
        }

        return UpperBoundIncluded ? UpperBound : UpperBound - TimeSpan.FromTicks(1);
    }
}
