using System;

namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// One point of a time series chart.
    /// </summary>
    public class TimeSeriesTick
    {
        public TimeSeriesTick(DateTime time, decimal? value)
        {
            Time = time;
            Value = value;
        }

        public DateTime Time { get; }

        public decimal? Value { get; }
    }
}
