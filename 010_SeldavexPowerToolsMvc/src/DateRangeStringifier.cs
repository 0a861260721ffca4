using System;
using System.Net;

using Microsoft.AspNetCore.Html;

using Seldavex.PowerTools.Globalization;

namespace Seldavex.PowerTools.Mvc
{
    /// <summary>
    /// Writes a date range for a page in local time; the end leaves out its date when it falls on
    /// the start's day.
    /// </summary>
    public static class DateRangeStringifier
    {
        private const string DATE_TIME_FORMAT = "MMM d, yyyy h:mm tt";
        private const string TIME_FORMAT = "h:mm tt";

        public static HtmlString GetHtmlString(DateRange range)
        {
            var start = range.StartDate.Kind == DateTimeKind.Utc ? range.StartDate.ToLocalTime() : range.StartDate;
            var end = range.EndDate.Kind == DateTimeKind.Utc ? range.EndDate.ToLocalTime() : range.EndDate;

            var startText = start.ToString(DATE_TIME_FORMAT, PTCulture.Default);
            var endText = end.ToString(start.Date == end.Date ? TIME_FORMAT : DATE_TIME_FORMAT, PTCulture.Default);

            return new HtmlString(WebUtility.HtmlEncode(startText) + " &ndash; " + WebUtility.HtmlEncode(endText));
        }
    }
}
