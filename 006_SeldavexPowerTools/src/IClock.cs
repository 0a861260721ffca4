using System;

namespace Seldavex.PowerTools;

/// <summary>
/// Source of the current time, so code that reads the time can be tested with a fixed clock.
/// </summary>
public interface IClock
{
    /// <summary>The current UTC time.</summary>
    DateTime UtcNow { get; }

    /// <summary>The current local time.</summary>
    DateTime Now { get; }

    /// <summary>From local midnight up to the current time, in UTC.</summary>
    DateRange TodayRange { get; }
}
