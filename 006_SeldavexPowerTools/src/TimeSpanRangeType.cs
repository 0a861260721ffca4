namespace Seldavex.PowerTools;

/// <summary>Which bounds of a <see cref="TimeSpanRange"/> belong to the range.</summary>
public enum TimeSpanRangeType
{
    /// <summary>Both bounds are included.</summary>
    Inclusive,

    /// <summary>Neither bound is included.</summary>
    Exclusive,

    /// <summary>Only the lower bound is included.</summary>
    InclusiveStart,

    /// <summary>Only the upper bound is included.</summary>
    InclusiveEnd
}
