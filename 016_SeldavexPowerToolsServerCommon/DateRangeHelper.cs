using System;

namespace Seldavex.PowerTools.Server.Common
{
    public static class DateRangeHelper
    {
        /// <summary>
        /// The widest UTC range; stands for an open start or end.
        /// </summary>
        public static DateRange MaxDateRangeUtc { get; } = new DateRange(
            DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Utc),
            DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc));
    }
}
