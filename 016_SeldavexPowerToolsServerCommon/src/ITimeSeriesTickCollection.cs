using System.Collections.Generic;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// The ticks of a time series over a chart range, in time order.
    /// </summary>
    public interface ITimeSeriesTickCollection : IReadOnlyList<TimeSeriesTick>
    {
        ChartDateRange ChartRange { get; }
    }
}
