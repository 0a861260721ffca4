using System;

namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// A time range whose start, end or both may be open (null). Ranges with equal ends are equal.
    /// </summary>
    public readonly record struct DateTimeOffsetRange(DateTimeOffset? Start, DateTimeOffset? End)
    {
        /// <summary>
        /// The range open at both ends.
        /// </summary>
        public static DateTimeOffsetRange Empty { get; } = new DateTimeOffsetRange(null, null);

        public bool HasStartOrEnd => Start.HasValue || End.HasValue;

        /// <summary>
        /// True when the UTC time is within the range, ends included.
        /// </summary>
        public bool Contains(DateTime timestampUtc)
        {
            var value = new DateTimeOffset(DateTime.SpecifyKind(timestampUtc, DateTimeKind.Utc));
            return (!Start.HasValue || value >= Start.Value) && (!End.HasValue || value <= End.Value);
        }

        /// <summary>
        /// The range in UTC, open ends taken from <see cref="DateRangeHelper.MaxDateRangeUtc"/>.
        /// </summary>
        public DateRange ToUtcDateRange() => new DateRange(
            Start?.UtcDateTime ?? DateRangeHelper.MaxDateRangeUtc.StartDate,
            End?.UtcDateTime ?? DateRangeHelper.MaxDateRangeUtc.EndDate);

        public override string ToString() => $"{Start?.ToString("o") ?? "-"} - {End?.ToString("o") ?? "-"}";
    }
}
