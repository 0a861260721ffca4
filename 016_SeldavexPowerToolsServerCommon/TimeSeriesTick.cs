using System;

namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// One point of a time series; the value is null where there is no data.
    /// </summary>
    public readonly record struct TimeSeriesTick(DateTime Time, decimal? Value);
}
