using System;

namespace Seldavex.PowerTools;

/// <summary>
/// Source of the current time, so code that reads the time can be tested with a fixed clock.
/// </summary>
public interface IClock
{
    /// <summary>The current UTC time.</summary>
    DateTime UtcNow { get; }
}
