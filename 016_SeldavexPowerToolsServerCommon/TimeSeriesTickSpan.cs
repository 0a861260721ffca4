using System;

namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// A value that holds over a time range, for every chart point the range contains.
    /// </summary>
    public sealed class TimeSeriesTickSpan
    {
        public TimeSeriesTickSpan(DateTime start, DateTime end, decimal? value)
        {
            TimeRange = new DateRange(start, end);
            Value = value;
        }

        public DateRange TimeRange { get; }

        public decimal? Value { get; }
    }
}
