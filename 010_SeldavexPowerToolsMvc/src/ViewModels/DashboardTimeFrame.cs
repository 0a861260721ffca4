using System;

using Microsoft.AspNetCore.Html;

using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Mvc.ViewModels
{
    /// <summary>
    /// Defines the DateRange from the past for viewing Repo Insights.
    /// This class holds onto a ChartDateRange for internal use
    /// and a DateRange for tracking how the user asked for the data.
    /// </summary>
    public class DashboardTimeFrame
    {
        public DashboardTimeFrame() : this(GetDefaultDateRange())
        { }

        public DashboardTimeFrame(DateTime start, DateTime end) : this(new DateRange(start, end))
        { }

        /// <summary>
        /// How close to the present the end of the range must be for <see cref="IsCurrent"/>.
        /// </summary>
        private readonly TimeSpan CURRENT_TIME_THRESHOLD = TimeSpan.FromMinutes(1);

        public DashboardTimeFrame(DateRange dateRange)
        {
            // Normalize to UTC before storing, so UserSpecifiedRange and ChartRange are always
            // built from the same UTC range.
            dateRange = dateRange.EnsureUtcKind();
            UserSpecifiedRange = dateRange;
            ChartRange = new ChartDateRange(dateRange);
        }

        /// <summary>
        /// The chart date range built from the user specified range.
        /// </summary>
        public ChartDateRange ChartRange { get; }

        public DateRange UserSpecifiedRange { get; }

        /// <summary>
        /// The end of the time range is close to the present.  We'll do
        /// the live version of this dashboard in this case.
        /// </summary>
        public bool IsCurrent
        {
            // The end is converted to local time because it is compared with DateTime.Now, and
            // both are floored to the minute. With now at 10:05:40 (10:05), an end of 10:04:10
            // counts as current, but 10:03:59 does not.
            get
            {
                // Rounded to minute
                var currentTimeRoundedToMinute = UserSpecifiedRange
                    .EndDate
                    .ToLocalTime()
                    .FloorDateTime(TimeSpan.FromMinutes(1));

                var nowRoundedToMinute = DateTime.Now.FloorDateTime(TimeSpan.FromMinutes(1));

                return currentTimeRoundedToMinute >= (nowRoundedToMinute - CURRENT_TIME_THRESHOLD);
            }
        }

        public HtmlString ToHtmlString()
        {
            return DateRangeStringifier.GetHtmlString(UserSpecifiedRange);
        }

        internal static DateRange GetDefaultDateRange()
        {
            // Get minute for now / end of range.
            var end = DateTime.Now;
            return new DateRange(end.AddHours(-1), end).FloorByMinute();
        }

        public override string ToString()
        {
            return $"{ChartRange}";
        }

        public static explicit operator DashboardTimeFrame(DateRange d)
        {
            return new DashboardTimeFrame(d);
        }

        public static explicit operator DashboardTimeFrame(ChartDateRange d)
        {
            // Goes through DateRange, so the chart range is rebuilt from it and normalized to UTC
            // like any other input.
            return new DashboardTimeFrame((DateRange)d);
        }

        public static implicit operator ChartDateRange(DashboardTimeFrame d)
        {
            // A null timeframe throws NullReferenceException here rather than giving a null range.
            return d.ChartRange;
        }

        /// <summary>
        /// Creates a timeframe from iso8601 strings. Useful for creating a ChartDateRange from
        /// URL query parameters. Always returns a valid DashboardTimeFrame. Uses a default timeframe
        /// when one or both strings are invalid.
        /// </summary>
        public static DashboardTimeFrame FromIso8601OrDefault(
            string start, string end, DateRange? defaultDateRange = default)
        {
            // No times unless both are valid.
            if (!String.IsNullOrEmpty(end) && String.IsNullOrEmpty(start))
            {
                start = null;
                end = null;
            }

            // Each bound falls back separately: an unparsable start alone takes the default start
            // and keeps the parsed end.
            var timeFrameDefault = defaultDateRange ?? GetDefaultDateRange();
            var startDate = start.TryParseFromIso8601(assumeUniversal: true)
                ?? timeFrameDefault.StartDate;
            var endDate = end.TryParseFromIso8601(assumeUniversal: true)
                ?? timeFrameDefault.EndDate;

            // If mixing parsed and default bounds leaves start after end, the whole default range
            // is used instead, so the result is never reversed.
            if (startDate > endDate)
            {
                startDate = timeFrameDefault.StartDate;
                endDate = timeFrameDefault.EndDate;
            }

            return new DashboardTimeFrame(new DateRange(startDate, endDate));
        }

        /// <summary>
        /// Creates a timeframe from iso8601 strings. Useful for creating a ChartDateRange from
        /// URL query parameters. Null when one or both strings are invalid.
        /// </summary>
        public static DashboardTimeFrame FromIso8601(string start, string end)
        {
            // No times unless both are valid.
            if (!String.IsNullOrEmpty(end) && String.IsNullOrEmpty(start))
            {
                start = null;
                end = null;
            }

            if (start == null || end == null)
            {
                return null;
            }

            var startDate = start.TryParseFromIso8601(assumeUniversal: true);
            var endDate = end.TryParseFromIso8601(assumeUniversal: true);

            if (!startDate.HasValue || !endDate.HasValue)
            {
                return null;
            }

            // Start equal to end is accepted; only a reversed range is rejected.
            if (startDate.Value > endDate.Value)
            {
                return null;
            }

            return new DashboardTimeFrame(new DateRange(startDate.Value, endDate.Value));
        }
    }
}
