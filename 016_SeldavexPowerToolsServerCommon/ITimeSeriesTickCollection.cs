using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// A time series with one point per tick of its chart range.
    /// </summary>
    public interface ITimeSeriesTickCollection : IEnumerable<TimeSeriesTick>
    {
        ChartDateRange ChartRange { get; }
    }
}
